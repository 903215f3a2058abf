using System.Security.Cryptography;
using System.Text;

namespace zenmetor.Telbeto
{
    public static class Common
    {
        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 text, the form in which passwords go to the server.
        /// </summary>
        public static string EncodeMD5(string text)
        {
            if (text == null)
            {
                return null;
            }
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
