/*
 * Carries a captcha as a Stream alongside its CaptchaKey string.
 */
using System.IO;

namespace LanvoBex.Mobile.Data.Models.Account
{
    public class CaptchaDto
    {
        public Stream Stream { get; set; }
        public string CaptchaKey { get; set; }
    }
}
