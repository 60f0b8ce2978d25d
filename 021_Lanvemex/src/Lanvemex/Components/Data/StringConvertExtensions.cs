using System.Globalization;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Reads a stored attribute text into the value it holds, as table items load their
    /// attributes (<c>attribute.Value.TryConvert(...)</c>). Each form hands on to the
    /// parse of its type (<see cref="UnionKeyOrId.TryParse"/>, <see cref="Key16.TryParse"/>, <see
    /// cref="Position{T}.TryParse"/>, the invariant number and boolean parses); the <c>ref</c> forms
    /// keep the value where the text doesn't parse.
    /// </summary>
    public static class StringConvertExtensions
    {
        public static bool TryConvert(this string text, out UnionKeyOrId value)
        {
            return UnionKeyOrId.TryParse(text, out value);
        }

        public static bool TryConvert(this string text, out Key16 value)
        {
            return Key16.TryParse(text, out value);
        }

        public static bool TryConvert(this string text, ref int value)
        {
            int parsed;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
                return false;
            value = parsed;
            return true;
        }

        public static bool TryConvert(this string text, ref short value)
        {
            short parsed;
            if (!short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
                return false;
            value = parsed;
            return true;
        }

        public static bool TryConvert(this string text, ref bool value)
        {
            bool parsed;
            if (!bool.TryParse(text, out parsed))
                return false;
            value = parsed;
            return true;
        }

        public static bool TryConvert(this string text, ref Position<int> value)
        {
            Position<int> parsed;
            if (!Position<int>.TryParse(text, out parsed))
                return false;
            value = parsed;
            return true;
        }
    }
}
