/*
 * Computes MD5 digests, from either text or raw bytes, and returns them as lowercase hexadecimal
 * strings. Text is first encoded as UTF-8. getMd5HashZh appends a fixed suffix to the text before
 * hashing, so its result differs from the plain hash of the same input.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace PushPlatform.Common.Util
{
    public class MD5Helper
    {
        /// <summary>
        /// 获取字符MD5值
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string getMd5Hash(string input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                //转换成字符串，并取消-
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // The x2 format writes each of the 16 digest bytes as two lowercase digits,
                    // padded with zero. For example, 0x0A becomes "0a", so the result is always 32
                    // characters.
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

        public static string getMd5HashZh(string input)
        {
            // The suffix is joined to the text before UTF-8 encoding, so the digest covers both.
            return getMd5Hash(input + "YOUR_HASH_SALT");
        }

        /// <summary>
        /// 获取字符MD5值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string getMd5Hash(byte[] data)
        {

            using (MD5 md5Hash = MD5.Create())
            {
                //转换成字符串，并取消-
                data = md5Hash.ComputeHash(data);
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

    }
}
