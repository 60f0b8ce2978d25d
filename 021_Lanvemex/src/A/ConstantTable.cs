/*
 * Loads one byte array from an embedded resource the first time the class is used, then reads
 * numbers and length-prefixed byte runs out of it by byte offset. The other classes here take many
 * numeric constants from it, so every offset they pass depends on the layout of that array.
 */
namespace A
{
    internal sealed class ConstantTable
    {
        internal static readonly byte[] data;

        static ConstantTable()
        {
            if (data == null)
            {
                // The resource name is kept in Base64 and decoded as UTF-8 before the manifest
                // lookup.
                string resourceName = "UGh4LlZpc2lvbiU=";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                // If no resource has that name, GetManifestResourceStream yields null, and that
                // null is what WUJ.J receives.
                data = WUJ.J(97L, stream);
            }
        }

        public ConstantTable()
        {

        }

        /// <summary>
        /// Offsets are byte positions, not element indexes; BitConverter throws when fewer bytes
        /// than the type needs remain after the offset.
        /// </summary>
        internal static int ReadInt32(int offset)
        {
            return System.BitConverter.ToInt32(data, offset);
        }

        internal static long ReadInt64(int offset)
        {
            return System.BitConverter.ToInt64(data, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return System.BitConverter.ToSingle(data, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return System.BitConverter.ToDouble(data, offset);
        }

        /// <summary>
        /// The header at offset gives the byte count: a clear high bit means one byte holding 0 to
        /// 127, bits 10 mean a 14-bit count over two bytes, and otherwise a 30-bit count over four
        /// bytes.
        /// </summary>
        internal static void CopyTo(System.Array destination, int offset)
        {
            int length = 0;
            if ((data[offset] & 0x80) == 0)
            {
                length = data[offset];
                offset++;
            }

            else if ((data[offset] & 0x40) == 0)
            {
                // For example, header bytes 0x81 0x02 give (0x01 << 8) | 0x02 = 258 and move
                // offset on by two.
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

            if (length < 1)
            {
                return;
            }

            // The bytes land at index 0 of destination, which must be a primitive array with room
            // for them.
            System.Buffer.BlockCopy(data, offset, destination, 0, length);
        }
    }
}
