/*
 * Popup page for choosing a purchase order: it passes its argument to the view model, and when the
 * view model reports a choice, the page stores it as the result and closes. The close button pops
 * without setting a result, and the delete button calls Cancel instead.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPurchaseOrderPopup : SelectPurchaseOrderPopupBase
    {
        public SelectPurchaseOrderPopup(PurchaseOrderArgument argument)
        {
            InitializeComponent();

            ViewModel.Init(argument);

            ViewModel.ResultCallback = (dto) =>
            {
                // The result is stored before PopAsync runs, so it is already set when the popup
                // closes.
                ResultData = dto;
                PopAsync();
            };
        }

        private void CloseClicked(object sender, EventArgs e)
        {
            // Unlike the result callback, this path leaves ResultData untouched.
            PopAsync();
        }

        private void DeleteClicked(object sender, EventArgs e)
        {
            Cancel();
        }
    }
}
