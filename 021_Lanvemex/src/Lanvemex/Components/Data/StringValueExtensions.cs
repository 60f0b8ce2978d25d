using System;
using System.Globalization;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The conversions of a stored text to a number that ValueRangesDistributor reads its limits
    /// with; the range file writes numbers in the invariant culture.
    /// </summary>
    public static class StringValueExtensions
    {
        public static ushort ToUShort(this string text)
        {
            return ushort.Parse(text, CultureInfo.InvariantCulture);
        }

        public static double ToDouble(this string text, NumberStyles styles, IFormatProvider provider)
        {
            return double.Parse(text, styles, provider);
        }
    }
}
