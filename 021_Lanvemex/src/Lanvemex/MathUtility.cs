using System;

namespace Lanvemex
{
    /// <summary>
    /// Numeric helpers that the heaps and the shape code call.
    /// </summary>
    public static class MathUtility
    {
        /// <summary>
        /// The larger of two values.
        /// </summary>
        public static T Max<T>(T a, T b) where T : IComparable<T>
        {
            return a.CompareTo(b) >= 0 ? a : b;
        }

        /// <summary>
        /// Whether two values are equal (the single shape compares its stitch densities with it
        /// before it records a change).
        /// </summary>
        public static bool AreEqual(double a, double b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Whether two values are equal once rounded to the precision (the size line correction
        /// takes two distances as equal to 0.01).
        /// </summary>
        public static bool AreRoundedEqual(double a, double b, double precision)
        {
            return Math.Round(a / precision).Equals(Math.Round(b / precision));
        }

        /// <summary>
        /// A coordinate of a point on a line's offset curve (the size line correction's begin
        /// offset): the coordinate moved by the line's segment offset and, where the size transfer
        /// follows the pattern deviation, by the element's thickness.
        /// </summary>
        public static double GetOffsetCurvePointPosition(double position, double segmentOffset, double thickness, bool sizeTransferByDeviation)
        {
            return position + segmentOffset + (sizeTransferByDeviation ? thickness : 0.0);
        }

        /// <summary>
        /// A coordinate of a point on a line's offset curve (the size line correction's end offset):
        /// the coordinate as it is, where the size transfer runs on pattern generation, else none (0).
        /// </summary>
        public static double GetOffsetCurvePointPosition(double position, bool sizeTransferOnPatternGeneration)
        {
            return sizeTransferOnPatternGeneration ? position : 0.0;
        }
    }
}
