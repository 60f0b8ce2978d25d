/*
 * Loads dependent assemblies from an install folder named in the registry, and turns a packed byte
 * stream back into its payload. The shell extensions in this folder subscribe
 * LocalHelper.OnResolveAssemblyEvent to AppDomain.AssemblyResolve, so any assembly the runtime
 * cannot find is looked up under that folder. PackedDataReader.Decode reads a small header and
 * then, depending on flag bits, DES-decrypts and/or inflates the rest. It writes into two static
 * buffers that every call shares, which is why the public Read overload takes a lock around it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    internal sealed class LocalHelper
    {
        /// <summary>
        /// Returns null when the registry key is missing or no file matches, so the runtime goes on
        /// with its normal failure handling.
        /// </summary>
        internal Assembly OnResolveAssemblyEvent(object sender, ResolveEventArgs args)
        {
            Assembly result = null;
            // Chooses the registry view that matches the operating system's bitness, so a 32-bit
            // host process on a 64-bit system still reads the native 64-bit hive.
            var baseKey = Environment.Is64BitOperatingSystem
                ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var key = baseKey.OpenSubKey(@"SOFTWARE\TalmeRo\Lanvemex");

            if (key != null)
            {
                var log = new EventLog(Program.ServiceName) { Source = Program.ServiceName };
                log.WriteEntry($"We try to load: {args.Name}", EventLogEntryType.SuccessAudit);
                // The InstallationFolder value must exist once the key does; a missing value would
                // make ToString throw inside the resolve handler.
                var libs = key.GetValue("InstallationFolder").ToString();
                var libraryFiles = EnsureLibraryExistsInLibsFolder(libs, args.Name);

                // Only the first match is loaded, even if the recursive search finds the same
                // assembly in several subfolders.
                if (libraryFiles.Count > 0)
                {
                    result = Assembly.LoadFrom(libraryFiles.First().FullName);
                }
            }

            return result;
        }

        private List<FileInfo> EnsureLibraryExistsInLibsFolder(string path, string fileName)
        {
            var libraryName = fileName.Substring(0, fileName.IndexOf(",", StringComparison.Ordinal)) + ".dll";

            // Searches every subfolder and keeps only files whose full assembly identity,
            // including version and token, equals the requested name exactly.
            return (from info in new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories)
                where info.Name == libraryName && AssemblyName.GetAssemblyName(info.FullName).FullName == fileName
                select info).ToList();
        }
    }

    internal sealed class PackedDataReader
    {
        /// <summary>
        /// Both buffers are shared by every Decode call, which only resets their Position, so
        /// concurrent callers must go through the locked Read.
        /// </summary>
        private static readonly MemoryStream DecryptBuffer = new MemoryStream(0);
        private static readonly MemoryStream InflateBuffer = new MemoryStream(0);
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Extracts the 8-byte public key token from the assembly's display name, or returns null
        /// when there is none, it is "null", or parsing fails.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly tools)
        {
            try
            {
                var str = tools.FullName;
                var index = str.IndexOf("PublicKeyToken=", StringComparison.Ordinal);

                if (index < 0)
                {
                    index = str.IndexOf("publickeytoken=", StringComparison.Ordinal);
                }

                if (index < 0)
                {
                    return null;
                }

                // 15 is the length of "PublicKeyToken=", so index now points at the first hex
                // digit.
                index += 15;
                if (str[index] == 'n' || str[index] == 'N')
                {
                    return null;
                }

                // The 16 hex digits are parsed as one 64-bit value and then reversed from
                // BitConverter's little-endian order, so "0123456789abcdef" yields the bytes 01 23
                // 45 67 89 ab cd ef.
                var numArray = str.Substring(index, 16);
                var num = long.Parse(numArray, NumberStyles.HexNumber);
                var bytes = BitConverter.GetBytes(num);
                Array.Reverse(bytes);
                return bytes;
            }
            catch
            {
                // ignored
            }

            return null;
        }

        internal static byte[] Read(Stream input)
        {
            byte[] result;
            lock (SyncRoot)
            {
                // The format argument is not read by Decode; the value passed here has no effect
                // on the result.
                result = Decode(97, input);
            }

            return result;
        }

        internal static byte[] Read(long format, Stream input)
        {
            try
            {
                // If taking the lock raises HostProtectionException, Decode is called directly
                // without the lock.
                return Read(input);
            }
            catch (System.Security.HostProtectionException)
            {
                return Decode(97, input);
            }
        }

        internal static byte[] Decode(long format, Stream input)
        {
            Stream stream = input;
            MemoryStream result = null;

            // Skips three header bytes, as the loop runs for index 1, 2 and 3.
            var index = 1;
            while (index < 4)
            {
                input.ReadByte();
                index += 1;
            }

            // The flag byte is stored inverted; for example 0xF5 becomes 0x0A in its low byte,
            // setting bit 2 (decrypt) and bit 8 (inflate).
            var flags = (ushort) input.ReadByte();
            flags = (ushort) ~flags;

            if ((flags & 2) != 0)
            {
                var des = new DESCryptoServiceProvider();
                var keyBytes = new byte[8];
                input.Read(keyBytes, 0, 8);
                des.Key = keyBytes;
                var ivBytes = new byte[8];
                input.Read(ivBytes, 0, 8);
                var allZero = true;

                foreach (var value in ivBytes)
                {
                    if (value != 0)
                    {
                        allZero = false;
                        break;
                    }
                }

                // When the stored IV is all zeros, the entry assembly's public key token is used
                // as the IV instead.
                if (allZero)
                {
                    ivBytes = GetPublicKeyToken(Assembly.GetEntryAssembly());
                }

                des.IV = ivBytes;

                DecryptBuffer.Position = 0L;
                var transform = des.CreateDecryptor();
                var inputBlockSize = transform.InputBlockSize;
                var outputBlock = new byte[transform.OutputBlockSize];
                var inputBlock = new byte[transform.InputBlockSize];
                var position = (int) input.Position;
                // The final block goes to TransformFinalBlock, which removes the padding; with 24
                // bytes left after the key and IV, the loop handles two 8-byte blocks and the last
                // 8 are handled below.
                while (position + inputBlockSize < input.Length)
                {
                    input.Read(inputBlock, 0, inputBlockSize);
                    var written = transform.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);

                    DecryptBuffer.Write(outputBlock, 0, written);
                    position += inputBlockSize;
                }

                input.Read(inputBlock, 0, (int) (input.Length - position));
                var finalBlock = transform.TransformFinalBlock(inputBlock, 0, (int) (input.Length - position));

                DecryptBuffer.Write(finalBlock, 0, finalBlock.Length);
                stream = DecryptBuffer;
                stream.Position = 0L;
                result = DecryptBuffer;
            }

            if ((flags & 8) != 0)
            {
                InflateBuffer.Position = 0L;
                // Inflates from the decrypted buffer when bit 2 was set, otherwise straight from
                // the input stream.
                var deflateStream = new DeflateStream(stream, CompressionMode.Decompress);
                var count = 1000;
                var buffer = new byte[count];

                int read;
                do
                {
                    read = deflateStream.Read(buffer, 0, count);

                    if (read > 0)
                    {
                        InflateBuffer.Write(buffer, 0, read);
                    }
                } while (read >= count);

                result = InflateBuffer;
            }

            if (result != null)
            {
                return result.ToArray();
            }

            // With neither flag set, the remaining bytes after the header are returned unchanged.
            var numArray = new byte[input.Length - input.Position];
            input.Read(numArray, 0, numArray.Length);
            return numArray;
        }
    }
}
