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
        /// The number a stored text holds (invariant culture); false where it holds none.
        /// </summary>
        public static bool TryToUShort(this string text, out ushort value)
        {
            return ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryToBool(this string text, out bool value)
        {
            return bool.TryParse(text, out value);
        }

        /// <summary>
        /// The whole number a stored text holds (invariant culture), as the knitting range
        /// placements read their attributes; false where it holds none.
        /// </summary>
        public static bool ToInt(this string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// The id a stored text holds; false where it holds none.
        /// </summary>
        public static bool ToGuid(this string text, out Guid value)
        {
            return Guid.TryParse(text, out value);
        }

        /// <summary>
        /// The key a stored text holds (<see cref="Key16.TryParse"/>).
        /// </summary>
        public static bool ToKey16(this string text, out Key16 key)
        {
            return Key16.TryParse(text, out key);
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

        /// <summary>
        /// The stored text as a byte (invariant culture), as the
        /// track data items read their attributes; false where the text is none.
        /// </summary>
        public static bool TryToByte(this string text, out byte value)
        {
            return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
