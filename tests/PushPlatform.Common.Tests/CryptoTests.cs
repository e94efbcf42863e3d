/*
 * Checks the crypto helpers on fixed inputs: AES-128-CBC round trips, RSA signing and verifying,
 * MD5 digests, and Base64 over UTF-8 text.
 */
namespace PushPlatform.Common.Tests
{
    using PushPlatform.Common.Util;
    using Xunit;

    public class CryptoTests
    {
        /// <summary>
        /// Both constants are 16 ASCII characters, giving the 128-bit key and IV that AES-128
        /// needs.
        /// </summary>
        private const string Key = "0123456789abcdef";
        private const string IV = "fedcba9876543210";

        [Fact]
        public void AesRoundTripsAndAWrongKeyGivesEmpty()
        {
            string cipher = AES128CBCHelp.AESEncrypt("推送 message", IV, Key);
            Assert.Equal("推送 message", AES128CBCHelp.AESDecrypt(cipher, IV, Key));
            // A wrong key gives an empty string rather than an exception, so callers must treat
            // empty as failure.
            Assert.Equal("", AES128CBCHelp.AESDecrypt(cipher, IV, "abcdef0123456789"));
        }

        [Fact]
        public void RsaSignatureVerifiesOnlyTheSignedText()
        {
            // Key serves as the verifying half and Value as the signing half.
            var keys = Encrypter.CreateRSAKey();
            string signed = Encrypter.HashAndSignString("order 42", keys.Value);
            Assert.True(Encrypter.VerifySigned("order 42", signed, keys.Key));
            Assert.False(Encrypter.VerifySigned("order 43", signed, keys.Key));
        }

        [Fact]
        public void Md5GivesTheKnownDigest()
        {
            // The "abc" digest is the standard MD5 test vector, and the string and byte overloads
            // must agree on it.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Helper.getMd5Hash("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Helper.getMd5Hash(new byte[] { 97, 98, 99 }));
        }

        [Fact]
        public void Base64RoundTrips()
        {
            // The expected text is the Base64 of the characters' UTF-8 bytes, and an empty string
            // stays empty.
            Assert.Equal("5o6o6YCB", "推送".ToBase64());
            Assert.Equal("推送", "5o6o6YCB".DecodeBase64());
            Assert.Equal("", "".ToBase64());
        }
    }
}
