/*
 * Builds a login URL for the Zalnotix web app for the stored phone number. For customer or order
 * views it adds a URL-encoded path query that points at the matching screen.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Zalnotix;
using Microsoft.AspNetCore.WebUtilities;
using System.Web;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ZalnotixWebControl
    {
        public static async Task<string> CreateZalnotixWebUrl(this WebControlType webControlType, long? customerId = null)
        {
            var env = "https://wechat-app.example";
            var url = await ZalnotixService.Instance.CreateLoginZalnotixPath(env, PreferenceService.PhoneNumber);
            switch (webControlType)
            {
                case WebControlType.Customer:
                    // A missing customer id is written as 0 here, while the order path below
                    // leaves it empty.
                    url = QueryHelpers.AddQueryString(url, "path", HttpUtility.UrlEncode($"/wechatappv2/my/shopManage?tab=3&out_user_id={customerId ?? 0}") ?? "");
                    break;
                case WebControlType.Order:
                    url = QueryHelpers.AddQueryString(url, "path", HttpUtility.UrlEncode($"/wechatappv2/category?cid={customerId}") ?? "");
                    break;
            }

            // Other control types get the login URL with no path added.
            return url;
        }
    }
}
