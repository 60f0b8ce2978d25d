namespace Lanvemex.ExtensionMethods
{
    /// <summary>
    /// Conversions of raster values.
    /// </summary>
    internal static class IntPointExtension
    {
        /// <summary>
        /// The value as a count of raster points, which is never negative: a negative value counts
        /// as none.
        /// </summary>
        internal static int ToPPUInt(this int value)
        {
            return value < 0 ? 0 : value;
        }
    }
}
