/*
 * Holds one customer's SKU counts and sales ratio for binding, formats the ratio as a percentage,
 * and offers two commands. Each command builds a query string from a passed model's counts and Id
 * plus the stored token, then pushes a web page that opens that URL.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Web;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{

    public class CustomerSKUInfoDataModel : NotificationObject
    {
        private bool _isShow = false;

        public long Id { get; set; }

        public decimal ProdCount { get; set; }
        public decimal MarketProdCount { get; set; }
        public decimal SaleRate { get; set; }

        /// <summary>
        /// Multiplies by 100 before rounding to one decimal, so a SaleRate of 0.8567 becomes 85.67,
        /// then 85.7, giving "85.7%".
        /// </summary>
        public string SaleRateText => Math.Round(SaleRate * 100, 1).ToString() + "%";

        /// <summary>
        /// True once SaleRate reaches 1, so 0.999 gives false.
        /// </summary>
        public bool IsPar => SaleRate >= 1;

        public bool IsShow
        {
            get => _isShow;
            set => SetProperty(ref _isShow, value);
        }

        /// <summary>
        /// Defaults to one day before the object was created, by local clock.
        /// </summary>
        public DateTime UpdateTime { get; set; } = DateTime.Now.AddDays(-1);

        /// <summary>
        /// A new Command is built on every read. It reads the model from the command parameter
        /// rather than this instance, so the binding must pass one, and a null parameter throws.
        /// </summary>
        public ICommand GoToStdSKuDetailCommand => new Command<CustomerSKUInfoDataModel>(async(model) =>
        {
            var param = "isMPLink=0&MarketProdCount="+ model.MarketProdCount+ "&ProdCount="+ model.ProdCount + "&CustomerId=" + model.Id;

            var url = ApiConstants.CustomerSkuStdCountPageUrl + "?token=" + PreferenceService.Token + "&" + param;
            await NavigationHelper.PushPageAsync(new CustomerSkuDetailWebPage(CustomerSKUJumpType.SKUStandardDetail, "分销标准SKU明细", url));
        });

        public ICommand GoToRealSKuDetailCommand => new Command<CustomerSKUInfoDataModel>(async (model) =>
        {
           var param = "isMPLink=0&MarketProdCount="+ model.MarketProdCount+ "&ProdCount="+ model.ProdCount + "&CustomerId=" + model.Id;

            // Uses the same query as the standard command, differing only in base URL and page
            // title.
            var url = ApiConstants.CustomerSkuRealCountPageUrl + "?token=" + PreferenceService.Token + "&" + param;
            await NavigationHelper.PushPageAsync(new CustomerSkuDetailWebPage(CustomerSKUJumpType.SKUStandardDetail, "实际分销SKU数量", url));
        });
    }
}
