/*
 * Encrypts a string with AES and returns the result as Base64, and decrypts it back. Both the key
 * and the IV are the UTF-8 bytes of the strings passed in, so their byte lengths must be valid AES
 * sizes. Decryption turns any failure into an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// AES128加解密，IV偏移为128位，16字节
    /// </summary>
    public class AES128CBCHelp
    {
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="inputdata">输入字符串</param>
        /// <param name="AesIV">IV</param>
        /// <param name="AesKey">Key</param>
        /// <returns>加密字符串</returns>
        public static string AESEncrypt(string inputdata, string AesIV, string AesKey)
        {
            // Rijndael.Create defaults to a 128-bit block, CBC mode and PKCS7 padding, which match
            // the settings AESDecrypt sets explicitly.
            SymmetricAlgorithm symmetricAlgorithm = Rijndael.Create();
            byte[] bts = Encoding.UTF8.GetBytes(inputdata);
            // The UTF-8 byte count must be 16, 24 or 32, or the setter throws. A 16-character
            // ASCII key gives AES-128, but non-ASCII characters take several bytes each.
            symmetricAlgorithm.Key = Encoding.UTF8.GetBytes(AesKey);
            // The IV must be exactly 16 bytes, one block.
            symmetricAlgorithm.IV = Encoding.UTF8.GetBytes(AesIV);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(
                    ms, symmetricAlgorithm.CreateEncryptor(),
                    CryptoStreamMode.Write))
                {
                    cs.Write(bts, 0, bts.Length);
                    // FlushFinalBlock writes the padded last block and must run before ToArray.
                    // For example, 5 input bytes become 16 cipher bytes, which is 24 Base64
                    // characters.
                    cs.FlushFinalBlock();
                    byte[] result = ms.ToArray();
                    cs.Close();
                    ms.Close();
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="text">输入字符串</param>
        /// <param name="AesIV">IV</param>
        /// <param name="AesKey">Key</param>
        public static string AESDecrypt(string text, string AesIV, string AesKey)
        {
            try
            {
                // Bad Base64, a wrong key or IV length, or bad padding all throw here or below,
                // and the catch handles them.
                byte[] bts = Convert.FromBase64String(text);
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                rijndaelManaged.Key = Encoding.UTF8.GetBytes(AesKey);
                rijndaelManaged.IV = Encoding.UTF8.GetBytes(AesIV);
                rijndaelManaged.Mode = CipherMode.CBC;
                //NOTE： zeros为NoPadding，PKCS7为Padding16; 
                //如果加解密方式为Padding16的话，此处应该用PaddingMode.PKCS7;
                //如果加解密方式为NoPadding的话，此处应该用PaddingMode.Zeros或者PaddingMode.None，更保险
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
                byte[] resultArray = cryptoTransform.TransformFinalBlock(bts, 0, bts.Length);
                string result = Encoding.UTF8.GetString(resultArray);
                return result;
            }
            catch (Exception)
            {
                // Callers cannot tell a failure from a plaintext that was really empty.
                return string.Empty;
            }
        }
    }
}
