/*
 * Turns arrays of bytes, 16- and 32-bit integers, enums over those, and the key structs into
 * Base64 text, and back again. Each element is written as its raw 2- or 4-byte BitConverter image
 * into one buffer, which may be gzip-compressed before Base64 encoding. FromBase64 undoes these
 * steps in reverse order and rebuilds elements of T from fixed-size slices of the bytes. The
 * compress flag used on writing must be matched by the compressed flag on reading, since nothing
 * in the text shows which was used. Enums travel as their underlying integer, so the reader must
 * ask for a type of the same width.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Lanvemex.Components.Data
{
    public static class ArrayBase64
    {
        /// <summary>
        /// Generic writer that picks the encoding from the static type T, so every element is
        /// written with the same width. A null or empty array gives an empty string, not null.
        /// </summary>
        public static String ToBase64<T>(T[] data, bool compress)
        {
            if (data != null && data.Length > 0)
            {
                Byte[] converted;
                using (MemoryStream stream = new MemoryStream())
                {
                    Type type = typeof(T);
                    // Enums are switched on by their underlying type, so an enum over UInt16 takes
                    // the UInt16 branch and writes 2 bytes per value.
                    if (type.IsEnum) type = Enum.GetUnderlyingType(type);
                    switch (type.Name)
                    {
                        case "Byte":
                            // A byte[] is copied whole in one write, one output byte per element.
                            if (data is byte[]) stream.Write((byte[])(object)data, 0, data.Length);
                            break;
                        case "UInt16":
                            // Two bytes per element, in BitConverter's machine byte order; the
                            // reader uses BitConverter too, so the order round-trips on the same
                            // platform.
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes((ushort)(Object)data[i]), 0, 2);
                            break;
                        case "Int32":
                        case "UInt32":
                            // Going through Int64 and then an unchecked cast to int keeps the
                            // 32-bit pattern for both signed and unsigned input. For example, uint
                            // 4294967295 becomes -1 and is written as bytes FF FF FF FF, which
                            // read back as 4294967295 when T is UInt32.
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(unchecked((int)Convert.ToInt64(data[i]))), 0, 4);
                            break;
                        // Both type names are written by unboxing the element as Key16 and storing
                        // its Key in 2 bytes.
                        case "Key16":
                        case "KnittingElementKey":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((Key16)(object)data[i]).Key), 0, 2);
                            break;
                        case "FKey16":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((FKey16)(object)data[i]).Key), 0, 2);
                            break;
                        // Each Key32 takes 4 bytes.
                        case "Key32":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((Key32)(object)data[i]).Key), 0, 4);
                            break;
                        default:
                            // Any other element type, such as 64-bit integers or other structs, is
                            // rejected.
                            throw new NotSupportedException();
                    }
                    converted = stream.ToArray();
                }
                if (compress)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // leaveOpen is true so the outer MemoryStream outlives the GZipStream.
                        // Disposing the gzip stream writes its final compressed block, which is
                        // why ToArray is called only after the inner using ends.
                        using (GZipStream gzip = new GZipStream(stream, CompressionMode.Compress, true))
                            gzip.Write(converted, 0, converted.Length);
                        converted = stream.ToArray();
                    }
                }
                return Convert.ToBase64String(converted);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Non-generic twin of ToBase64&lt;T&gt; for arrays whose element type is known only at run
        /// time. The type is taken from element 0, so that element must not be null, and every
        /// other element is cast to the same type.
        /// </summary>
        public static String ToBase64(System.Array data, bool compress)
        {
            if (data != null && data.Length > 0)
            {
                Byte[] converted;
                using (MemoryStream stream = new MemoryStream())
                {
                    // GetValue boxes the element, so GetType gives its runtime type, for example
                    // an enum type rather than object.
                    Type type = data.GetValue(0).GetType();
                    if (type.IsEnum) type = Enum.GetUnderlyingType(type);
                    switch (type.Name)
                    {
                        case "Byte":
                            if (data is byte[]) stream.Write((byte[])(object)data, 0, data.Length);
                            break;
                        case "UInt16":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes((ushort)data.GetValue(i)), 0, 2);
                            break;
                        case "Int32":
                        case "UInt32":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(unchecked((int)Convert.ToInt64(data.GetValue(i)))), 0, 4);
                            break;
                        case "Key16":
                        case "KnittingElementKey":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((Key16)data.GetValue(i)).Key), 0, 2);
                            break;
                        case "FKey16":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((FKey16)data.GetValue(i)).Key), 0, 2);
                            break;
                        case "Key32":
                            for (int i = 0; i < data.Length; i += 1)
                                stream.Write(BitConverter.GetBytes(((Key32)data.GetValue(i)).Key), 0, 4);
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                    converted = stream.ToArray();
                }
                if (compress)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (GZipStream gzip = new GZipStream(stream, CompressionMode.Compress, true))
                            gzip.Write(converted, 0, converted.Length);
                        converted = stream.ToArray();
                    }
                }
                return Convert.ToBase64String(converted);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Reverses ToBase64 by first decoding or decompressing the text into bytes and then
        /// slicing those bytes into elements of T. A null or empty string gives null rather than an
        /// empty array, so an empty array written as an empty string reads back as null.
        /// </summary>
        public static T[] FromBase64<T>(String value, bool compressed)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Byte[] converted = null;
                if (compressed)
                {
                    // A 10 KB scratch buffer reused for each Read, because the decompressed size
                    // is unknown until the stream ends.
                    converted = new Byte[10 * 1024];
                    using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(value)))
                    using (GZipStream gunzip = new GZipStream(stream, CompressionMode.Decompress))
                    using (MemoryStream memory = new MemoryStream())
                    {
                        Int32 read = 0;
                        do
                        {
                            // Read returns 0 only at the end of the decompressed data, which ends
                            // the loop; shorter reads are copied and reading goes on.
                            read = gunzip.Read(converted, 0, converted.Length);
                            if (read != 0) memory.Write(converted, 0, read);
                        }
                        while (read != 0);
                        converted = memory.ToArray();
                    }
                }
                else
                {
                    // Uncompressed text that holds a comma is read as two-digit hex bytes, each
                    // followed by a comma, rather than as Base64.
                    if (value.LastIndexOf(',') != -1)
                    {
                        // Each byte takes three characters, so "0A,FF," (6 characters) gives 2
                        // bytes, 0x0A and 0xFF. Only the two hex digits of each group are parsed.
                        var parts = value.Length / "00,".Length;
                        converted = new Byte[parts];
                        for (int i = 0; i < parts; i += 1)
                            converted[i] = Byte.Parse(value.Substring(i * "00,".Length, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                    }
                    else
                    {
                        converted = Convert.FromBase64String(value);
                    }
                }

                Type orgType = typeof(T);
                Type type = orgType;
                if (type.IsEnum) type = Enum.GetUnderlyingType(type);
                // This switch mirrors the writer. Element counts are byte counts divided by 2 or
                // 4, so bytes past the last whole element are not read.
                switch (type.Name)
                {
                    case "Byte":
                        // An enum over byte is rebuilt value by value with Enum.ToObject, since a
                        // byte[] cannot be cast to an enum array.
                        if (orgType.IsEnum)
                            return converted.Select(x => (T)Enum.ToObject(orgType, x)).ToArray();
                        else
                            return (T[])(object)converted;
                    case "UInt16":
                        T[] items16 = new T[converted.Length / 2];
                        if (!orgType.IsEnum)
                            for (int i = 0; i < items16.Length; i += 1)
                                items16[i] = (T)(object)BitConverter.ToUInt16(converted, i * 2);
                        else
                            for (int i = 0; i < items16.Length; i += 1)
                                items16[i] = (T)Enum.ToObject(orgType, BitConverter.ToUInt16(converted, i * 2));
                        return items16;
                    case "Int32":
                    case "UInt32":
                        T[] items32 = new T[converted.Length / 4];
                        // For non-enum T, the UInt32 name decides whether each 4-byte slice is
                        // read as unsigned or signed, matching the bit pattern the writer stored.
                        // Enum T always reads Int32 and passes it to Enum.ToObject.
                        if (!orgType.IsEnum)
                            for (int i = 0; i < items32.Length; i += 1)
                                items32[i] = type.Name == "UInt32" ? (T)(object)BitConverter.ToUInt32(converted, i * 4) : (T)(object)BitConverter.ToInt32(converted, i * 4);
                        else
                            for (int i = 0; i < items32.Length; i += 1)
                                items32[i] = (T)Enum.ToObject(orgType, BitConverter.ToInt32(converted, i * 4));
                        return items32;
                    case "Key16":
                    case "KnittingElementKey":
                        // Each pair of bytes becomes a new Key16 holding that Key value.
                        T[] itemsKey16 = new T[converted.Length / 2];
                        if (!orgType.IsEnum)
                            for (int i = 0; i < itemsKey16.Length; i += 1)
                            {
                                var key = new Key16 { Key = BitConverter.ToUInt16(converted, i * 2) };
                                itemsKey16[i] = (T)(Object)key;
                            }
                        else
                            for (int i = 0; i < itemsKey16.Length; i += 1)
                            {
                                var key = new Key16 { Key = BitConverter.ToUInt16(converted, i * 2) };
                                itemsKey16[i] = (T)Enum.ToObject(orgType, key.Key);
                            }
                        return itemsKey16;
                    case "FKey16":
                        T[] itemsKey16F = new T[converted.Length / 2];
                        if (!orgType.IsEnum)
                            for (int i = 0; i < itemsKey16F.Length; i += 1)
                            {
                                var key = new FKey16 { Key = BitConverter.ToUInt16(converted, i * 2) };
                                itemsKey16F[i] = (T)(Object)key;
                            }
                        else
                            for (int i = 0; i < itemsKey16F.Length; i += 1)
                            {
                                var key = new FKey16 { Key = BitConverter.ToUInt16(converted, i * 2) };
                                itemsKey16F[i] = (T)Enum.ToObject(orgType, key.Key);
                            }
                        return itemsKey16F;
                    case "Key32":
                        // Each 4-byte slice is read as a UInt32 Key.
                        T[] itemsKey32 = new T[converted.Length / 4];
                        if (!orgType.IsEnum)
                            for (int i = 0; i < itemsKey32.Length; i += 1)
                            {
                                var key = new Key32 { Key = BitConverter.ToUInt32(converted, i * 4) };
                                itemsKey32[i] = (T)(Object)key;
                            }
                        else
                            for (int i = 0; i < itemsKey32.Length; i += 1)
                            {
                                var key = new Key32 { Key = BitConverter.ToUInt32(converted, i * 4) };
                                itemsKey32[i] = (T)Enum.ToObject(orgType, key.Key);
                            }
                        return itemsKey32;
                    default:
                        throw new NotSupportedException();
                }
            }
            // Reached only for null or empty input; the default of an array type is null.
            return default(T[]);
        }
    }
}
