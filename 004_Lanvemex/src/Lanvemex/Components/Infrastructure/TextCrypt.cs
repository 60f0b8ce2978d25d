/*
 * Turns text into Base64 of its DES-encrypted UTF-8 bytes and back, using fixed Key and IV fields
 * held per class. The two classes run the same steps with their own fields. Text encrypted by one
 * class decrypts correctly only with a class whose Key and IV are equal. Each call builds a fresh
 * DES provider, so the methods share no mutable state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Lanvemex.Components.Infrastructure
{
    public static class TextCrypt
    {
        #region Fields
        static readonly AssemblyName OwnerAssemblyName;
        /// <summary>
        /// DES requires an 8-byte key and an 8-byte IV, matching its 64-bit block size.
        /// </summary>
        static readonly byte[] Key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key
        static readonly byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder IV
        #endregion Fields
        public static string Decrypt(string codedText)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // Invalid Base64 throws FormatException before any decryption starts.
                byte[] inputByteArray = Convert.FromBase64String(codedText);
                using (MemoryStream ms = new MemoryStream())
                {
                    // In write mode the ciphertext is pushed through the decryptor, and the
                    // plaintext collects in ms.
                    CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write);
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // Must run before ms.ToArray. It processes the last block and strips the
                    // padding. If the key, IV or data do not match, it throws
                    // CryptographicException.
                    cs.FlushFinalBlock();
                    Encoding encoding = Encoding.UTF8;
                    string text = encoding.GetString(ms.ToArray());
                    return text;
                }
            }
        }

        public static string Encrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // The default DES settings are CBC mode with PKCS7 padding. Five ASCII characters
                // give 5 bytes, padded to 8 cipher bytes, which become 12 Base64 characters.
                // Exactly 8 bytes gain a whole pad block and give 16 bytes, or 24 characters.
                byte[] inputByteArray = Encoding.UTF8.GetBytes(text);
                using (MemoryStream ms = new MemoryStream())
                {
                    CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // Without this call the final padded block would never reach ms, and the
                    // output would be truncated.
                    cs.FlushFinalBlock();
                    String encrypted = Convert.ToBase64String(ms.ToArray());
                    return encrypted;
                }
            }
        }
    }

    /// <summary>
    /// Same scheme as TextCrypt, with its own Key and IV fields, so it has to be paired with itself
    /// for round trips.
    /// </summary>
    public static class TextCryptLow
    {
        #region Fields
        static readonly byte[] Key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key
        static readonly byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder IV
        #endregion Fields

        #region Methods
        public static string Decrypt(string codedText)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Convert.FromBase64String(codedText);
                using (var ms = new MemoryStream())
                {
                    var cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write);
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    Encoding encoding = Encoding.UTF8;
                    string text = encoding.GetString(ms.ToArray());
                    return text;
                }
            }
        }

        public static string Encrypt(string text)
        {
            using (var des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(text);
                using (var ms = new MemoryStream())
                {
                    var cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    string encrypted = Convert.ToBase64String(ms.ToArray());
                    return encrypted;
                }
            }
        }

        #endregion Methods
    }
}
