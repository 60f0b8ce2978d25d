using System;

namespace A
{
    /// <summary>
    /// The printable table's cell contents as XML text: raw bytes as Base64, an empty cell (null)
    /// as empty text.
    /// </summary>
    internal static class ContentEncoding
    {
        public static string Encode(byte[] content)
        {
            return content == null ? string.Empty : Convert.ToBase64String(content);
        }

        public static byte[] Decode(string text)
        {
            return string.IsNullOrEmpty(text) ? null : Convert.FromBase64String(text);
        }
    }
}
