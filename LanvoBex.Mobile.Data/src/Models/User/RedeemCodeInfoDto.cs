/*
 * Pairs a URL key with a download URL for a redeem code.
 */
namespace LanvoBex.Mobile.Data.Models.User
{
    public class RedeemCodeInfoDto
    {
        public string UrlKey { get; set; }
        public string DownloadUrl { get; set; }
    }
}
