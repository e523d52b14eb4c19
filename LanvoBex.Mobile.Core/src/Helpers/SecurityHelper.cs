/*
 * Static helpers for Base64, DES, AES and MD5 over UTF-8 text. Each encrypt method UTF-8 encodes
 * its input, transforms it and returns Base64. The matching decrypt method reverses those steps,
 * so a value only round-trips when both calls get the same key and, for AES, the same ivString.
 * None of the methods keep any state between calls.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 安全类，执行MD5、DES、AES、Base64加密、解密
    /// </summary>
    public class SecurityHelper
    {
        /// <summary>
        /// Used when callers pass no ivString; its 16 ASCII characters give 16 bytes, the AES block
        /// size.
        /// </summary>
        private const string DefaultIv = "KxMobile01234567";
       
        /// <summary>
        /// 使用Base64加密方式加密<paramref name="source"/>
        /// </summary>
        /// <param name="source">要加密的字符</param>
        /// <returns></returns>
        public static string EncryptWithBase64(string source)
        {
            var buffer = Encoding.UTF8.GetBytes(source);
            return Convert.ToBase64String(buffer);
        }

        /// <summary>
        /// 使用Base64解密方式解密<paramref name="source"/>.
        /// </summary>
        /// <param name="source">要解密的字符</param>
        /// <returns></returns>
        public static string DecryptFromBase64(string source)
        {
            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            var buffer = Convert.FromBase64String(source);
            return Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// 使用DES加密算法加密<paramref name="source"/>
        /// </summary>
        /// <param name="source">要加密的字符</param>
        /// <param name="key">密钥,需8位</param>
        /// <returns></returns>
        public static string EncryptWithDes(string source, string key)
        {
            using (var des = new DESCryptoServiceProvider())
            {
                var buffer = Encoding.UTF8.GetBytes(source);
                // DES needs an 8-byte key, so the key must be exactly 8 ASCII characters; the same
                // bytes also serve as the IV, and any other length makes these setters throw.
                des.Key = Encoding.ASCII.GetBytes(key);
                des.IV = Encoding.ASCII.GetBytes(key);
                var ms = new MemoryStream();
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(buffer, 0, buffer.Length);
                    // FlushFinalBlock pads and writes the last partial block; without it, the tail
                    // of the input would be missing from ms.
                    cs.FlushFinalBlock();
                    cs.Close();
                }

                // MemoryStream.ToArray still works after the CryptoStream has closed ms, so the
                // ciphertext is read here rather than inside the using block.
                var value = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return value;
            }
        }

        /// <summary>
        /// 使用DES加密算法解密<paramref name="source"/>
        /// </summary>
        /// <param name="source">要解密的字符</param>
        /// <param name="key">密钥,需8位</param>
        /// <returns></returns>
        public static string DecryptFromDes(string source, string key)
        {
            // Base64 decoding happens first, so malformed input throws before any crypto object is
            // created.
            var buffer = Convert.FromBase64String(source);
            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = Encoding.ASCII.GetBytes(key);
                des.IV = Encoding.ASCII.GetBytes(key);
                var ms = new MemoryStream();
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(buffer, 0, buffer.Length);
                    // On decryption, FlushFinalBlock checks and strips the padding; a wrong key
                    // usually surfaces here as a CryptographicException.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                var value = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return value;
            }
        }

        /// <summary>
        /// 使用AES加密算法加密<paramref name="source"/>.
        /// </summary>
        /// <param name="source">要加密的字符</param>
        /// <param name="key">密钥,需要32位，不足则添加空格</param>
        /// <param name="ivString">向量,固定，需16位</param>
        /// <returns></returns>
        public static string EncryptAES(string source,string key, string ivString = DefaultIv)
        {
            // Keys shorter than 32 characters are padded with spaces, e.g. "abc" becomes "abc"
            // plus 29 spaces; longer keys are not trimmed, so they, or characters that take
            // several bytes in UTF-8, give a byte count the Key setter rejects.
            key = key.PadRight(32,' ');
            var aes = new RijndaelManaged();
            var needEncryptBytes = Encoding.UTF8.GetBytes(source);
            // With PKCS7, the output is the input length rounded up to the next 16 bytes, always
            // adding at least one byte: 5 bytes become 16 (24 Base64 characters), and 16 bytes
            // become 32.
            aes.Mode = CipherMode.ECB;
            aes.IV = Encoding.UTF8.GetBytes(ivString);
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Padding = PaddingMode.PKCS7;
            // TransformFinalBlock processes the whole buffer in one call, so no stream is needed
            // here.
            var encrypt = aes.CreateEncryptor().TransformFinalBlock(needEncryptBytes, 0, needEncryptBytes.Length);
            return Convert.ToBase64String(encrypt);
        }

        /// <summary>
        /// 使用AES加密算法解密.
        /// </summary>
        /// <param name="encryptSource">要解密的字符</param>
        /// <param name="key">密钥,需要32位，不足则添加空格</param>
        /// <param name="ivString">向量,固定，需16位</param>
        /// <returns></returns>
        public static string DecryptAES(string encryptSource,string key, string ivString = DefaultIv)
        {
            // Padded the same way as in EncryptAES, so both sides derive identical key bytes from
            // the same string.
            key = key.PadRight(32,' ');
            var needDecryptBytes = Convert.FromBase64String(encryptSource);
            var aes = new RijndaelManaged
            {
                Mode = CipherMode.ECB,
                IV = Encoding.UTF8.GetBytes(ivString),
                Key = Encoding.UTF8.GetBytes(key),
                Padding = PaddingMode.PKCS7
            };
            // Padding is removed here; ciphertext made with a different key or IV normally fails
            // with a CryptographicException.
            var decrypt = aes.CreateDecryptor().TransformFinalBlock(needDecryptBytes, 0, needDecryptBytes.Length);

            return Encoding.UTF8.GetString(decrypt);
        }

        /// <summary>
        /// 使用MD5加密<paramref name="originalString"/>.
        /// </summary>
        /// <param name="originalString">要加密的字符</param>
        /// <returns>加密后的字符串</returns>
        public static string Md5(string originalString)
        {
            var buffer = Encoding.UTF8.GetBytes(originalString);
            var provider = new MD5CryptoServiceProvider();
            // The MD5 digest is always 16 bytes, whatever the input length.
            var computeHash = provider.ComputeHash(buffer);
            return Encoding.UTF8.GetString(computeHash);
        }

    }
}
