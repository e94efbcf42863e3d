/*
 * Creates an RSA key pair as XML strings, signs text with the private key and checks the signature
 * with the public key. Signing and verifying must use the same UTF-16 encoding and SHA1 hash.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

namespace PushPlatform.Common.Util {
    /// <summary>
    /// 通过RSA生成私钥和公钥
    /// </summary>
    public class Encrypter {
        /// <summary>
        /// 创建RSA私钥和公钥
        /// </summary>
        /// <returns>KeyValuePair{public,private}</returns>
        public static KeyValuePair<string,string> CreateRSAKey() {
            var rsaKeys = new RSACryptoServiceProvider();
            // True exports the private parameters too, and false exports only the public ones. The
            // public XML is returned as Key and the private XML as Value.
            string privateKey = rsaKeys.ToXmlString(true);
            string publicKey = rsaKeys.ToXmlString(false);

            return new KeyValuePair<string,string>(publicKey, privateKey);
        }

        /// <summary>
        /// 用RSA私钥生成签名 
        /// </summary>
        /// <param name="plaintext">明文</param>
        /// <param name="privateKey">私钥</param>
        /// <returns></returns>
        public static string HashAndSignString(string plaintext, string privateKey) {
            // The text becomes UTF-16 little-endian bytes without a byte-order mark. SignData
            // hashes them with SHA1 before signing.
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            byte[] data = ByteConverter.GetBytes(plaintext);
            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider()) {
                RSA.FromXmlString(privateKey);
                byte[] signedData = RSA.SignData(data, new SHA1CryptoServiceProvider());

                return Convert.ToBase64String(signedData);
            }
        }

        /// <summary>
        /// 用RSA公钥验证签名
        /// </summary>
        /// <param name="plaintext">明文</param>
        /// <param name="SignedData">签名</param>
        /// <param name="publicKey">公钥</param>
        /// <returns></returns>
        public static bool VerifySigned(string plaintext, string SignedData, string publicKey) {
            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider()) {
                RSA.FromXmlString(publicKey);
                UnicodeEncoding ByteConverter = new UnicodeEncoding();
                byte[] data = ByteConverter.GetBytes(plaintext);
                // A string that is not Base64 throws here instead of returning false.
                byte[] signedData = Convert.FromBase64String(SignedData);
                return RSA.VerifyData(data, new SHA1CryptoServiceProvider(), signedData);
            }
        }
    }
}
