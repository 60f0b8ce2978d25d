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

        /// <summary>
        /// The stored text as a byte, a boolean or an unsigned short (invariant culture), as the
        /// track data items read their attributes; false where the text is none.
        /// </summary>
        public static bool TryToByte(this string text, out byte value)
        {
            return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryToBool(this string text, out bool value)
        {
            return bool.TryParse(text, out value);
        }

        public static bool TryToUShort(this string text, out ushort value)
        {
            return ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
