using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The value readers the Y-C control data load and parse with: each gives false for a text
    /// it can't read, and the ref forms leave the value as it was then.
    /// </summary>
    internal static class ControlDataTextExtensions
    {
        /// <summary>Reads the named attribute of the node as a number; false when it is absent or no number.</summary>
        public static bool GetNumeric(this XElement node, string name, out int value)
        {
            XAttribute attribute = node.Attribute(name);
            value = 0;
            return attribute != null && int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool GetNumeric(this string text, ref ushort value)
        {
            ushort result;
            if (!ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return false;
            }
            value = result;
            return true;
        }

        public static bool GetNumeric(this string text, ref int value)
        {
            int result;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return false;
            }
            value = result;
            return true;
        }

        public static bool GetBoolean(this string text, ref bool value)
        {
            bool result;
            if (!bool.TryParse(text, out result))
            {
                return false;
            }
            value = result;
            return true;
        }

        /// <summary>The enum member of the name or number in the text (<see cref="Enum.TryParse{TEnum}(string, out TEnum)"/>).</summary>
        public static bool GetEnumValue<T>(this string text, out T value) where T : struct
        {
            return Enum.TryParse(text, out value);
        }

        /// <summary>The attribute says "off" in a spelling other than the enum member's.</summary>
        public static bool IsOff(this XAttribute attribute)
        {
            return string.Equals(attribute.Value, "off", StringComparison.OrdinalIgnoreCase);
        }
    }
}
