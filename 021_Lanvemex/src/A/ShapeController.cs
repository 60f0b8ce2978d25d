/*
 * Declares nested enums for a partial business class: a narrowing or widening state, a clipboard
 * copy mode, a bit-combinable distance option and a four-way direction; only ClipboardMode is
 * reachable outside the class.
 */
#region Using Directives

using Lanvemex.Components.Business;
using Lanvemex;
using Lanvemex.Vision;

#endregion

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        #region Internal Types

        enum NarrowOrWideningState
        {
            None,       // default
            Narrow,     // it is narrowing (Abnehmen)
            Widening    // it is widening (Zunehmen)
        }

        internal enum ClipboardMode
        {
            CopyGeometrie,
            CopyAttributes,
            CopyGeometrieAndAttributes
        }

        /// <summary>
        /// All equals 0b11, the bitwise OR of the other two members, so a test such as (value &amp;
        /// Fixed) != 0 holds for both Fixed and All.
        /// </summary>
        enum DistanceBetweenGradingPoints
        {
            FixedAndMatchingDistance = 0b1,
            Fixed = 0b10,
            All = 0b11
        }

        private enum Direction
        {
            ToLeft,
            ToRight,
            ToTop,
            ToBottom,
        }

        #endregion
    }
}
