using System;
using System.Text;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 编码公共类
    /// </summary>
    public static class EncodeUtil
    {
        /// <summary>
        /// 转换普通字符串为 Base64 字符串编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToBase64(this string str)
        {
            // Null and empty both map to empty, and UTF-8 on both sides lets DecodeBase64
            // round-trip the value.
            if (!string.IsNullOrEmpty(str))
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 从 Base64 字符串编码转换为普通字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DecodeBase64(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // Input that is not valid Base64 throws FormatException.
                return Encoding.UTF8.GetString(Convert.FromBase64String(str));
            }
            return string.Empty;
        }   
    }
}
