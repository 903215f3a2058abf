/*
 * Hashes UTF-8 text with MD5 and returns the digest as 32 lower-case hex characters, two per byte.
 * One MD5 instance is shared by all calls.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

namespace pellaNo.Utilities
{
    public class gtMd5
    {
        private static MD5 hasher = MD5.Create();

        public static string GetHash(string data)
        {
            byte[] hashArray = hasher.ComputeHash(Encoding.UTF8.GetBytes(data));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < hashArray.Length; ++i)
            {
                sBuilder.Append(hashArray[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }
    }
}
