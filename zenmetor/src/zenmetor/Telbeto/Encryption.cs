/*
 * AES and signatures for Telbeto: the version-2 frame payloads (keyed by the session key) and the
 * email login kept in PlayerPrefs (keyed by Constants.AesKey). The AES key is the SHA-256 of the
 * key text; a ciphertext is base64 of a random 16-byte IV followed by AES-256-CBC/PKCS7 output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace zenmetor.Telbeto
{
    public static class Encryption
    {
        public static string EncryptAES(byte[] data, string key)
        {
            using (Aes aes = Create(key))
            {
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// The plain bytes; whether they are still compressed is the caller's to handle, as the
        /// padding makes their length exact either way.
        /// </summary>
        public static byte[] DecryptAES(string data, string key, bool compressed)
        {
            byte[] input = Convert.FromBase64String(data);
            using (Aes aes = Create(key))
            {
                byte[] iv = new byte[16];
                Array.Copy(input, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream output = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(input, iv.Length, input.Length - iv.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Base64 HMAC-SHA256 of the data, keyed by the UTF-8 key.
        /// </summary>
        public static string GenerateSignature(byte[] data, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(data));
            }
        }

        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
