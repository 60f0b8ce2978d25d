using System;
using System.Globalization;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Bytes written as hex text and read back, two characters a byte (the grading definition's
    /// pictures).
    /// </summary>
    internal static class HexExtensions
    {
        public static string ToHex(this byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        public static byte[] FromHex(this string text)
        {
            var bytes = new byte[text.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }
    }
}
