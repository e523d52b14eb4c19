using System;
using LanvoBex.Mobile.Core.Models.Bill.Vehicle;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Driver
{
    /// <summary>
    /// Picks a vehicle of the distributor and company: the tapped vehicle, null when Delete clears
    /// the choice, or a cancel on Close; the vehicle counterpart of PickDriverPopup.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickVehiclePopup : ResultPopup<VehicleItemModel>
    {
        public PickVehiclePopup(long distributorId, long companyId, long? selectedId)
        {
            InitializeComponent();
            ViewModel.Init(distributorId, companyId, selectedId);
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
            Dismiss(null);
        }
    }
}
