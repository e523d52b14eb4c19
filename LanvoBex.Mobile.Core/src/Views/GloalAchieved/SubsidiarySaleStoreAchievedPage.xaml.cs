/*
 * Lets the user filter a page's list by a date chosen in a popup opened below the toolbar, seeded
 * with the view model's current date. The chosen date becomes the view model's new query
 * parameter. The view model's filter-open flag is set when the popup opens, and in this page only
 * a background click clears it.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubsidiarySaleStoreAchievedPage : Controls.ToolbarPage
    {
        public SubsidiarySaleStoreAchievedPage()
        {
            InitializeComponent();

            // On iOS the list gets an explicit height equal to the main display's height, in
            // device-independent units (pixels divided by density), instead of relying only on
            // FillAndExpand.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        private async void Filter_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // With no QueryParam, the null-conditional passes a null date; the callback replaces
            // the whole QueryParam with a new object holding only the chosen date.
            SaleVolumeFilterPage popup = new SaleVolumeFilterPage(viewModel.QueryParam?.SelectDate, (param) =>
            {
                viewModel.QueryParam = new AlreadyVisitFilterParam()
                {
                    SelectDate = param
                };

            });
            popup.BackgroundClicked += FilterPage_BackgroundClicked;
            // Set before the popup is shown, since the await may not return until the popup
            // closes.
            viewModel.IsFilterOpen = true;
            await this.ShowAsDownAsync(Toolbar, popup);
        }

        private void FilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            viewModel.IsFilterOpen = false;
        }
    }
}
