/*
 * Builds a login URL that carries an AES-encrypted phone number and stamp, plus an MD5 digest of
 * the stamp alone. CreateLoginZalnotixPath does the work on a thread-pool task. It formats the
 * payload, encrypts it with Aes (ECB, PKCS7, Base64 output), hashes the stamp with Md5 (uppercase
 * hex) and appends both as query parameters to the login path under baseUrl. Any failure along the
 * way reaches the caller as a GenerateException.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.WebUtilities;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Service.Zalnotix
{
    public class ZalnotixService
    {
        private const string ENCRYPT_KEY = "YOUR_ENCRYPT_KEY";


        private static Lazy<ZalnotixService> _instance =>
            new Lazy<ZalnotixService>(() => new ZalnotixService());

        public static ZalnotixService Instance => _instance.Value;

        /// <summary>
        /// 构建登录地址
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="phoneNumber"></param>
        public async Task<string> CreateLoginZalnotixPath(string baseUrl, string phoneNumber)
        {
            // The string and crypto work runs inside Task.Run, and the awaited task yields the
            // finished URL.
            return await Task.Run(() =>
            {
                try
                {
                    // Millisecond is only the millisecond part of the current time, from 0 to 999.
                    // A time of 10:15:30.042 gives 42.
                    var stamp = DateTime.Now.Millisecond;

                    // With stamp 42 the plaintext reads "no=<phoneNumber>&stamp=42".
                    var sourceSecret = string.Format("no={0}&stamp={1}",
                        phoneNumber,
                        stamp);

                    var encrypted = Aes(sourceSecret);


                    // The digest covers only the stamp text, for example "42", and never the phone
                    // number.
                    var secret = Md5(stamp.ToString());

                    // baseUrl is joined as-is, so a trailing slash on it produces a double slash
                    // before "app".
                    var path = string.Concat(baseUrl, "/app/account/login");

                    // AddQueryString URL-encodes each value, so the '+', '/' and '=' of the Base64
                    // text are escaped.
                    var url = QueryHelpers.AddQueryString(path, new Dictionary<string, string>
                    {
                        ["key"] = encrypted,
                        ["md5"] = secret
                    });

                    return url;
                }
                catch (Exception ex)
                {
                    // Only the original message is kept; the caught exception is not attached as
                    // an inner exception.
                    var generateException = new GenerateException(ex.Message);
                    throw generateException;
                }
            });
        }


        private string Aes(string text)
        {
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                //务必补齐32位字符
                var key = ENCRYPT_KEY.PadRight(32, '0');
                // The padded key is at least 32 characters; with single-byte characters it becomes
                // 32 UTF-8 bytes, a 256-bit AES key. A key size AES does not accept makes this
                // setter throw, which surfaces as a GenerateException.
                aes.Key = Encoding.UTF8.GetBytes(key);
                // ECB encrypts each 16-byte block on its own and uses no IV. PKCS7 pads up to the
                // next multiple of 16, so a 20-byte input gives 32 bytes, or 44 Base64 characters.
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform encrypyor = aes.CreateEncryptor())
                {
                    byte[] input = Encoding.UTF8.GetBytes(text);
                    byte[] output = encrypyor.TransformFinalBlock(input, 0, input.Length);
                    aes.Clear();
                    aes.Dispose();
                    return Convert.ToBase64String(output, 0, output.Length);
                };
            }
        }


        /// <summary>
        /// MD5 always yields 16 bytes, and the "X2" format turns each byte into two uppercase hex
        /// digits, giving a 32-character string.
        /// </summary>
        private string Md5(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            var md5 = MD5.Create();
            var output = md5.ComputeHash(bytes);
            StringBuilder sb = new StringBuilder();
            foreach (byte item in output)
            {
                sb.Append(item.ToString("X2"));
            }

            return sb.ToString();
        }
    }
}
