using System;
using System.Globalization;
using System.Text;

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
        /// The text as Base64 of its UTF-8 bytes, as the global function call items store their
        /// name and instruction code.
        /// </summary>
        public static string ToBase64Encode(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// The text that <see cref="ToBase64Encode"/> stored: Base64 read back as UTF-8.
        /// </summary>
        public static string ToUTF8Decode(this string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
