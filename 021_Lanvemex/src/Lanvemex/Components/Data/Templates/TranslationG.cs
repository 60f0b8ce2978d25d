using System;
using System.Globalization;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The language dictionary from which a template (setter 82) takes its labels, its global ids
    /// and the entries of its size name and bottom edge. It holds none of its texts, so it
    /// answers as a dictionary answers an id it doesn't hold: a translation is the id's invariant
    /// text, a global id is the id itself and its Guid form the id in the Guid's first field; the
    /// precise size's and the bottom edge's entries are the global ids 1 and 2.
    /// </summary>
    internal static class TranslationG
    {
        public static readonly Entry C_PRECISE = new Entry(1);

        public static readonly Entry C_BOTTOM = new Entry(2);

        public static string GetTranslation(double id) => id.ToString(CultureInfo.InvariantCulture);

        public static int GetGlobalId(int id) => id;

        public static string GlobalId(int id) => new Guid(id, 0, 0, new byte[8]).ToString();

        /// <summary>
        /// An entry of the dictionary: its global id, and its translation where a text is wanted.
        /// </summary>
        internal sealed class Entry
        {
            public Entry(int globalId)
            {
                this.GlobalId = globalId;
            }

            public int GlobalId { get; }

            public static implicit operator string(Entry entry) => GetTranslation(entry.GlobalId);
        }
    }

    /// <summary>
    /// The length conversion a template (setter 82) gives its positions, offsets and heights with:
    /// the templates' lengths are millimetres, so a length in millimetres is the number given.
    /// </summary>
    internal static class Loc
    {
        public static double FromMm(double value) => value;
    }

    /// <summary>
    /// How a shape line's end angle is taken (a template's, setter 82, written as text on the line).
    /// </summary>
    internal enum LineAngleBehavior
    {
        Absolute
    }

    /// <summary>
    /// How a shape line's shape point angle is taken (a template's, setter 82, written as text on the line).
    /// </summary>
    internal enum LineShapePointAngleBehavior
    {
        Fixed
    }
}
