using System.Globalization;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Parses the text of an XML attribute into a number in the invariant culture (used by the
    /// state's default needle data, as <see cref="SByteParser"/>); on failure the value stays as it was.
    /// </summary>
    internal static class ParseHelper
    {
        public static bool TryParseInt32(string text, ref int value)
        {
            int parsed;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                return false;
            }
            value = parsed;
            return true;
        }

        public static bool TryParseUInt32(string text, ref uint value)
        {
            uint parsed;
            if (!uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                return false;
            }
            value = parsed;
            return true;
        }

        public static bool TryParseUInt16(string text, ref ushort value)
        {
            ushort parsed;
            if (!ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                return false;
            }
            value = parsed;
            return true;
        }

        public static bool TryParseByte(string text, ref byte value)
        {
            byte parsed;
            if (!byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                return false;
            }
            value = parsed;
            return true;
        }
    }
}
