/*
 * Backs a popup that lists a product's past prices: the view model holds rows of time, price and
 * unit, plus a command that closes the popup.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public class ProductHistoryPriceViewModel : ViewModelBase
    {
        private ICommand _closeCommand;
        /// <summary>
        /// Built on first read and cached in the field, so bindings always get the same command
        /// instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ??= new AsyncCommand(async () =>
        {
            await NavigationHelper.PopPopupAsync(true);
        });

        /// <summary>
        /// The getter-only property keeps one collection for bindings; fill it with range methods
        /// to raise fewer change notifications.
        /// </summary>
        public ObservableRangeCollection<ProductHistoryPriceItemModel> Items { get; } = new ObservableRangeCollection<ProductHistoryPriceItemModel>();

    }
    public class ProductHistoryPriceItemModel
    {
        public ProductHistoryPriceItemModel()
        {
        }
        /// <summary>
        /// Chains to the empty constructor, then sets all three properties.
        /// </summary>
        public ProductHistoryPriceItemModel(DateTime time, decimal price, string unit) : this()
        {
            Time = time;
            Price = price;
            Unit = unit;
        }

        public DateTime Time { get; set; }
        public decimal Price { get; set; }
        public string Unit { get; set; }
    }
}
