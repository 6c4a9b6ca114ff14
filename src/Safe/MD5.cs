/*
 * Hashes a string's UTF-8 bytes with the framework's MD5 and returns the 16-byte digest as 32
 * lowercase hex characters; a null string throws from GetBytes.
 */
using System.Text;

namespace BELSAVEL.Safe
{
    public static class MD5
    {
        /// <summary>
        /// UTF-8 文本的 MD5, 小写十六进制
        /// </summary>
        public static string GetMD5Hash(string str)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(str)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
