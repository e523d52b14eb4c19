/*
 * Popup view model for editing one product's sales volume, stock volume and supplier name,
 * prefilled from an existing record when one is passed. On commit it checks and parses the two
 * volume strings, writes the results onto a record, passes that record to SelectCallback and then
 * closes the popup.
 */
using System;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    public class InputSalesStoreAlertViewModel:ViewModelBase
    {
        private SalesStoreSaveDto _currentSaleStore;
        public InputSalesStoreAlertViewModel(string Name, SalesStoreSaveDto currentSaleStore)
        {
            ProductName = Name;
            _currentSaleStore = currentSaleStore;
            // With no record passed, all three inputs stay null, so committing without typing
            // stops at the empty-sales check.
            if (currentSaleStore != null)
            {
                SalesVolume = currentSaleStore.SalesVolume.ToString();
                StoreVolume = currentSaleStore.IcstockVolume.ToString();

                SupplierName = currentSaleStore.SupplierName;
            }
        }

        public string ProductName { get; set; }
        
        public string SalesVolume { get; set; }
        
        public string StoreVolume { get; set; } 
        
        public string SupplierName { get; set; }

        public Action<SalesStoreSaveDto> SelectCallback { get; set; }
        protected async override void OnCommitClick()
        {
            if (string.IsNullOrEmpty(SalesVolume))
            {
                this.DialogService.Toast("请输入销量");
                return;
            }

            // Sales is checked and parsed before stock, so only the first failing field gets a
            // toast. For example, "12.5" parses to 12.5, while "abc" shows a toast and ends the
            // commit.
            if (!double.TryParse(SalesVolume, out var salesVolume))
            {
                this.DialogService.Toast("请输入正确的销量信息");
                return;
            }
            if (string.IsNullOrEmpty(StoreVolume))
            {
                this.DialogService.Toast("请输入库存");
                return;
            }
            if (!double.TryParse(StoreVolume,out var storeVolume))
            {
                this.DialogService.Toast("请输入正确的库存信息");
                return;
            }

            // A record passed in is changed in place, so the caller's object already holds the new
            // values before the callback runs.
            var currentSaleStoreResult = _currentSaleStore ?? new SalesStoreSaveDto();
            currentSaleStoreResult.SalesVolume = salesVolume;
            currentSaleStoreResult.IcstockVolume = storeVolume;
            currentSaleStoreResult.SupplierName = SupplierName;
            SelectCallback?.Invoke(currentSaleStoreResult);

            // The popup closes only after the callback has returned.
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}
