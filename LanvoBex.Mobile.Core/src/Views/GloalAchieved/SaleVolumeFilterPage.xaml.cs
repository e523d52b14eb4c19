/*
 * Pop-up for choosing a date filter. The constructor seeds the view model's PickDate with the
 * caller's date. Commit_Clicked hands the current PickDate to the stored callback, then raises a
 * background click; Box_Tapped raises that click without reporting a date.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaleVolumeFilterPage : LayoutPopupPage
    {
        Action<DateTime?> _callback;

        public SaleVolumeFilterPage(DateTime? selectedDate = null, Action<DateTime?> callback = null)
        {
            InitializeComponent();

            viewModel.PickDate = selectedDate;

            _callback = callback;
        }


        void Commit_Clicked(object sender, System.EventArgs e)
        {
            // With no callback supplied, committing does nothing beyond the background click; a
            // null PickDate is passed on as null.
            _callback?.Invoke(viewModel.PickDate);

            SendBackgroundClicked();
        }

        void Box_Tapped(object sender, System.EventArgs e)
        {
            SendBackgroundClicked();
        }
    }
}
