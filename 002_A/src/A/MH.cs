/*
 * Loads one manifest resource into a static byte array and returns strings stored in it by offset.
 * The static constructor base64-decodes the resource name, opens that resource from the executing
 * assembly, passes the stream to QH.ReadResource and keeps the bytes it returns. Get reads a
 * length prefix at the given offset, decodes that many following bytes as UTF-16, and interns the
 * result.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace A
{
	internal  sealed class MH
	{
        /// <summary>
        /// Assigned once by the static constructor and read by Get on every call.
        /// </summary>
        internal static readonly byte[] ResourceData;

        static MH()
        {
            if (ResourceData == null)
            {
                string resourceName = "R0tTJA==";
                byte[] data = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(data, 0, data.Length);
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceData = QH.ReadResource(97L, resourceStream);
            }
        }
        internal static string Get(int resIndex)
        {
            int len = 0;

            //get length of this string
            if ((ResourceData[resIndex] & 0x80) == 0)
            {
                // Top bit clear: the single byte is the length, 0 to 127.
                len = ResourceData[resIndex];
                ++resIndex;
            }
            else if ((ResourceData[resIndex] & 0x40) == 0)
            {
                // Top bits 10: a 14-bit big-endian length over two bytes. For example, 0x81 0x02
                // gives 0x0102, which is 258.
                len = (((ResourceData[resIndex] & ~0x80) << 8));
                len |= ResourceData[resIndex + 1];
                resIndex += 2;
            }
            else
            {
                // Top bits 11: a 30-bit big-endian length over four bytes, with the two flag bits
                // masked off.
                len = ((ResourceData[resIndex] & ~0xC0) << 24);
                len |= (ResourceData[resIndex + 1] << 16);
                len |= (ResourceData[resIndex + 2] << 8);
                len |= (ResourceData[resIndex + 3]);
                resIndex += 4;
            }

            //if length is 0, just return an empty string
            if (len < 1)
                return (string.Empty);

            // len counts bytes, not characters, so a length of 258 decodes to 129 UTF-16
            // characters.
            string s = System.Text.Encoding.Unicode.GetString(ResourceData, resIndex, len);
            // Interning returns the shared instance, so repeated calls with the same offset yield
            // the same string object.
            return (string.Intern(s));
        }
	}
}
