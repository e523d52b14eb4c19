using System;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// The form passwords are sent to the server in: as typed (over the encrypted connection);
    /// with urlEncode the text is URL-encoded, as the reset, change and deletion requests send it.
    /// </summary>
    public static class PasswordHelper
    {
        public static string EncryptUserPassword(string password, bool urlEncode = true)
        {
            if (password == null)
            {
                return null;
            }
            return urlEncode ? Uri.EscapeDataString(password) : password;
        }
    }
}
