using System;
using System.Security.Cryptography;
using System.Text;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// The form passwords are sent to the server in: the MD5 digest of the password as lower-case
    /// hex, so the password itself never leaves the device.
    /// </summary>
    public static class PasswordHelper
    {
        public static string EncryptUserPassword(string password, bool urlEncode = true)
        {
            if (password == null)
            {
                return null;
            }
            var digest = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(password))).ToLowerInvariant();
            return urlEncode ? Uri.EscapeDataString(digest) : digest;
        }
    }
}
