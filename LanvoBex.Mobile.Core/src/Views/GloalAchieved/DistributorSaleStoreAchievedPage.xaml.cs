/*
 * Runs a toolbar page that starts its view model with an optional subsidiary name and date, and
 * opens a date filter panel below the toolbar. A date picked in the panel replaces the view
 * model's query parameter with a new one holding only that date. Tapping the panel background
 * clears the view model's filter-open flag.
 */
using System;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistributorSaleStoreAchievedPage : ToolbarPage
    {
        public DistributorSaleStoreAchievedPage(string subsidiaryName = null, DateTime? selectDate = null)
        {
            InitializeComponent();

            if (Device.RuntimePlatform == "iOS")
            {
                // On iOS the list height is the main display height in device-independent units;
                // for example, 2436 pixels at density 3 gives 812.
                this.ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
            viewModel.Init(subsidiaryName, selectDate);
        }

        public async void Filter_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Seeds the filter with the current selected date, or null when no query parameter
            // exists yet.
            var filter       = new SaleVolumeFilterPage(this.viewModel.QueryParam?.SelectDate
                , param =>
            {
                this.viewModel.QueryParam = new AlreadyVisitFilterParam
                {
                    SelectDate = param
                };
            });
            filter.BackgroundClicked += this.FilterPage_BackgroundClicked;
            // Set before the panel shows; in this code only the background handler resets it.
            this.viewModel.IsFilterOpen = true;
            await this.ShowAsDownAsync(this.Toolbar, filter);
        }

        private void FilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            this.viewModel.IsFilterOpen = false;
        }

    }
}
