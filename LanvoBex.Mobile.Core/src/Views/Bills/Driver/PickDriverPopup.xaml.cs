/*
 * Shows a popup for choosing a driver for a distributor and company, with an optional preselected
 * one, and ends with the picked driver, a null result, or a cancel.
 */
using System;
using LanvoBex.Mobile.Core.Models.Bill.Driver;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Driver
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickDriverPopup : ResultPopup<DriverItemModel>
    {
        public PickDriverPopup(long distributorId, long companyId, long? selectedId)
        {
            InitializeComponent();
            ViewModel.Init(distributorId, companyId, selectedId);
            // Selecting an item in the view model closes the popup with that item as its result.
            ViewModel.SelectCallback = (item) =>
            {
                Dismiss(item);
            };
        }

        private void CloseClicked(object sender, EventArgs e)
        {
            Cancel();
        }

        private void DeleteClicked(object sender, EventArgs e)
        {
            // Ends with a null result rather than calling Cancel, so the caller can clear the
            // current driver.
            Dismiss(null);
        }
    }
}
