/*
 * Fills a byte array once, in the static constructor, from a second embedded resource that is
 * found and handed to WUJ.J in the same way as in ConstantTable. Get reads a one-, two- or
 * four-byte length header at the offset and decodes that many following bytes as UTF-16 text.
 */
using System;

namespace A
{
    internal sealed class StringTable
    {
        static StringTable()
        {
            if (data == null)
            {
                string resourceName = "UGh4LlZpc2lvbiQ=";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = WUJ.J(97L, stream);
            }
        }

        public StringTable()
        {

        }

        internal static string Get(int offset)
        {
            int length = 0;
            if ((data[offset] & 0x80) == 0)
            {
                length = data[offset];
                offset++;
            }

            else if ((data[offset] & 0x40) == 0)
            {
                length = (data[offset] & ~0x80) << 8;
                length |= (data[offset + 1]);
                offset += 2;
            }
            
            else
            {
                length = (data[offset] & ~0xC0) << 24;
                length |= (data[offset + 1]) << 16;
                length |= (data[offset + 2]) << 8;
                length |= data[offset + 3];
                offset += 4;
            }

            // A zero count returns the empty string without reading past the header.
            if (length < 1)
            {
                return string.Empty;
            }

            // The header counts bytes, not characters, so a count of 10 decodes to five UTF-16
            // characters; interning makes equal results share one instance.
            return string.Intern(System.Text.Encoding.Unicode.GetString(data, offset, length));
        }

        internal static readonly Byte[] data;
    }
}
