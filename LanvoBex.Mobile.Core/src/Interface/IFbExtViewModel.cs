/*
 * Builds the share data for an order and opens a share popup for it. GetShareSedoDto reads the
 * tenant id from the stored token and builds the order detail link from the order id and that
 * tenant id. It then fills a ShareDto with a fixed title and thumbnail, and with a description
 * made from ShareSedoConfig. ShareSedo builds that dto and hands it to a WebShareViewModel,
 * reusing the caller when it already is one. It then pushes a WebSharePopup bound to it.
 */
using System;
using System.Linq;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Interface
{
    public static class IFbExtViewModelExtension
    {
        public static ShareDto GetShareSedoDto(this IFbExtViewModel viewModel, ShareSedoConfig config)
        {
            var token = TokenHelper.Resolve(PreferenceService.Token);
            // If the token has no claim of type "tenantid", tenantId is null and is passed to the
            // URL builder as is.
            var tenantId = token.FirstOrDefault(c => c.Type == "tenantid")?.Value;
            var url = ApiConstants.GetFbSedoDetailUrl(config.SedoId, tenantId);
            // The date is formatted as yyyy/MM/dd and the amount with two decimals, so a
            // TotalAmount of 12.5 shows as 12.50. WeCom sharing follows the group-user preference,
            // while WeChat sharing is switched on here.
            var shareDto = new ShareDto()
            {
                ShareLink = url,
                IsShareEnabled = true,
                IsWeComShare = PreferenceService.IsGroupUser,
                IsWechatShare = true,
                ShareTitle = $"您又有一张新订单啦!",
                ThumbnailUrl = "icon-sfa-logo.png",
                Describe =
                    $"{config.CustomerName},{config.CreateUserName}{config.DoBillDate:yyyy/MM/dd}下单,{config.BranchName},{Constants.RMB}{config.TotalAmount:#0.00}元"
            };
            return shareDto;
        }

        public static void ShareSedo(this IFbExtViewModel viewModel, ShareSedoConfig config) {
            var model = viewModel.GetShareSedoDto(config);
            // A view model that is not a WebShareViewModel gets a fresh instance, and only that
            // instance receives the share data.
            var vm = viewModel as WebShareViewModel ?? new WebShareViewModel();
            vm.SetIsShowShare(model);
            // The push is not awaited, so ShareSedo returns before the popup is shown.
            NavigationHelper.PushPopupAsync(new WebSharePopup(vm));
        }

    }

    /// <summary>
    /// Marks a view model that can share a food-business order (see IFbExtViewModelExtension).
    /// </summary>
    public interface IFbExtViewModel
    {
    }

    /// <summary>
    /// SedoId goes into the share link, and the other values only into the description text.
    /// </summary>
    public class ShareSedoConfig {
        public string CreateUserName { get; set; }
        public string CustomerName { get; set; }
        public decimal TotalAmount { get; set; }
        public DateTime DoBillDate { get; set; }
        public string BranchName { get; set; }
        public long SedoId { get; set; }
    }
}
