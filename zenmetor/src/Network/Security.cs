/*
 * Static helpers that hash and encrypt strings for the network code, with no state kept between
 * calls. MD5Hash, HMAC and ODIN1 each return a lowercase hex digest. ODIN1 hashes the Unity device
 * identifier. Encrypt and Decrypt run Triple DES in ECB mode with PKCS7 padding and carry
 * ciphertext as Base64. Decrypt therefore only accepts text that Encrypt produced with the same
 * key. EncryptString fixes the key to a built-in constant and routes through Encrypt.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.IO.Compression;

using UnityEngine;

namespace Network
{
    internal class Security
    {
        internal static string MD5Hash(string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = Encoding.UTF8.GetBytes(input);
            return MD5Hash(data);
        }
        /// <summary>
        /// An MD5 digest is 16 bytes, so the builder is sized for 36 characters. "X2" writes
        /// uppercase hex, which ToLower then folds, so a byte 0xAB becomes "ab" and the result is
        /// 32 characters.
        /// </summary>
        internal static string MD5Hash(byte[] inputBytes)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] data = md5.ComputeHash(inputBytes);

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder(data.Length * 2 + 4);

            // Loop through each byte of the hashed data
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("X2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString().ToLower();
        }

        internal static string UnityDeviceIdentifier()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Keyed SHA-1 over the ASCII bytes of the input. Each byte of the 20-byte digest becomes
        /// two lowercase hex digits, giving 40 characters. ASCIIEncoding turns any non-ASCII
        /// character into '?' before hashing, so inputs that differ only there hash the same.
        /// </summary>
        internal static string HMAC(string stringToHash)
        {
            Console.WriteLine("hashing data " + stringToHash);
            string key = "HMAC_KEY_PLACEHOLDER";
            byte[] keyByte = new ASCIIEncoding().GetBytes(key);

            HMACSHA1 hmac = new HMACSHA1(keyByte);


            // keyByte is reused here to hold the message bytes; the key was already handed to the
            // HMAC when it was constructed.
            keyByte = new ASCIIEncoding().GetBytes(stringToHash);
            MemoryStream ms = new MemoryStream(keyByte);
            byte[] hashValue = hmac.ComputeHash(ms);
            string sEncrypted = "";
            for (int i = 0; i < hashValue.Length; i++)
            {
                sEncrypted += String.Format("{0:x2}", hashValue[i]);
            }

            return sEncrypted;
        }

        /// <summary>
        /// SHA-1 of the device identifier's ASCII bytes. BitConverter formats it as "AB-CD-...", so
        /// the dashes are removed and the text lowercased, leaving 40 hex characters.
        /// </summary>
        internal static string ODIN1()
        {
            byte[] buffer = null;
            string s = UnityDeviceIdentifier();

            SHA1Managed sh = new SHA1Managed();

            buffer = System.Text.Encoding.ASCII.GetBytes(s);
            buffer = sh.ComputeHash(buffer);
            return BitConverter.ToString(buffer)
                .Replace("-", string.Empty)
                .ToLower();
        }

        internal static string EncryptString(string stringToEncrypt)
        {
            return EncryptString(Encoding.UTF8.GetBytes(stringToEncrypt));
        }

        internal static string Encrypt(string input, string key)
        {
            return Encrypt(Encoding.UTF8.GetBytes(input), key);
        }

        /// <summary>
        /// The input must be Base64 as returned by Encrypt; otherwise FromBase64String throws a
        /// FormatException before any decryption happens.
        /// </summary>
        internal static string Decrypt(string input, string key)
        {
            return Decrypt(Convert.FromBase64String(input), key);
        }

        internal static string EncryptString(byte[] stringToEncrypt)
        {
            string key = "KEY_PLACEHOLDER_24_CHARS";
            return Encrypt(stringToEncrypt, key);
        }

        internal static string Encrypt(byte[] inputArray, string key)
        {
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            // The key string must encode to 16 or 24 UTF-8 bytes, which are the sizes Triple DES
            // takes; any other length makes the Key setter throw.
            tripleDES.Key = Encoding.UTF8.GetBytes(key);
            tripleDES.Mode = CipherMode.ECB;
            // PKCS7 pads to 8-byte blocks. A 5-byte input becomes one block, which is 12 Base64
            // characters. An 8-byte input gains a full padding block, giving 16 bytes and 24
            // Base64 characters.
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tripleDES.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        internal static string Decrypt(byte[] inputArray, string key)
        {
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            tripleDES.Key = Encoding.UTF8.GetBytes(key);
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tripleDES.Clear();
            // The bytes are read back as UTF-8, which matches the encoding Encrypt(string, string)
            // used going in.
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
