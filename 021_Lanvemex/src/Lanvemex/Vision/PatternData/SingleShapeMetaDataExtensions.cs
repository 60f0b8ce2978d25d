using System;
using System.IO;

namespace Lanvemex.Vision.PatternData
{
    /// <summary>
    /// The helpers that the single shape's metadata calls (declared nowhere; written from its
    /// calls): the thumbnail's bytes are written as Base64 text and read back from it, and decoded
    /// as an image from a stream over them; a message is formatted from its arguments.
    /// </summary>
    internal static class SingleShapeMetaDataExtensions
    {
        public static string Format(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static string ToBase64String(this byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static MemoryStream FromBase64(this string text)
        {
            return new MemoryStream(Convert.FromBase64String(text));
        }

        public static byte[] ToByteArray(this MemoryStream stream)
        {
            return stream.ToArray();
        }

        public static MemoryStream ToMemoryStream(this byte[] data)
        {
            return new MemoryStream(data);
        }
    }
}
