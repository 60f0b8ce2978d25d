namespace System
{
    /// <summary>
    /// Comparisons of read numbers.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Whether the value equals <paramref name="other"/>, a value of zero (never assigned)
        /// counting as equal too: the shape file import replaces a density equal to 1.0, like one
        /// that was never set, by its default.
        /// </summary>
        public static bool EqualsAssignZeroInstead(this double value, double other)
        {
            return value == 0d || value == other;
        }

        /// <summary>
        /// Whether the value equals <paramref name="other"/> but for a rounding difference (below
        /// 1e-9): the knitting range placements compare their centimetre offsets and heights with
        /// it before they record a change or leave a value at zero out of the file.
        /// </summary>
        public static bool IsNearlySame(this double value, double other)
        {
            return Math.Abs(value - other) < 1e-9;
        }
    }
}
