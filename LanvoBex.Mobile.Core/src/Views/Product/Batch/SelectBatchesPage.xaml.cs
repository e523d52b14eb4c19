/*
 * Shows a popup for choosing batches of one product item, hands that item to the page's view
 * model, and closes the popup on cancel.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product.Batch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectBatchesPage : PopupPage
    {
        public SelectBatchesPage(ProductItemViewModel itemViewModel)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which loads the page's markup first.
            ViewModel.Init(itemViewModel);
        }

        void CancelClicked(object sender, EventArgs e)
        {
            // Closes this popup through NavigationHelper.
            NavigationHelper.PopPopupAsync(true);
        }
    }
}
