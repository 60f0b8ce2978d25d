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
    }
}
