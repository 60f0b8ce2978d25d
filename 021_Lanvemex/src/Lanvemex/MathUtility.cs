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
    }
}
