/*
 * Declares, as members of a private enum, the names of the XML elements and attributes used for
 * persisting TableItemRefShapeLine.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>Linienangabe einer Fläche</summary>
    internal sealed partial class TableItemRefShapeLine
    {
        /// <summary>Enumeration der Elemente und Attribute für die Persistenz</summary>
        private enum TableItemRefShapeLinePersistenz
        {
            m0, m1, m2, m3, m4, m5, m7, m8, m9,
            n0, n1, n3, n4, n5, n6, n8, n9,
            p0, p2, p3,
            q0, q1, q2, q3, q4, q5, q6, q7, q8,
            r0, r1, r2, r3, r4, r7, r8, r9,
            s0, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10,
            t0, t1, t2, t3, t5, t6, t7, t8, t9,
            u0, u1, u2, u3, u4, u5, u6, u7, u8, u9,
            y0, y1,
            /// <summary>
            /// No member has an explicit value, so the numeric values follow declaration order
            /// across all lines, and inserting a member shifts every later one.
            /// </summary>
            m, w, t, e, c, g, f, n, i, s, nm, wm, pil, b, v
        }
    }
}
