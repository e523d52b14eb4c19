/*
 * Shows a popup page whose bound view model is filled with the product price history items passed
 * to its constructor.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductHistoryPricePopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ProductHistoryPricePopup(IEnumerable<ProductHistoryPriceItemModel> items)
        {
            // Runs first so the BindingContext that the next line casts is already set.
            InitializeComponent();
            ((ProductHistoryPriceViewModel)BindingContext).Items.ReplaceRange(items);
        }
    }
}
