/*
 * Sets up a page that passes optional distributor, subsidiary and date values to its view model,
 * then lets a filter tap open a date picker dropped below the toolbar. The picked date becomes the
 * view model's new query parameter, and the view model's open-filter flag is set when the picker
 * opens and cleared on a background click.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductLineSaleStoreAchievedPage : ToolbarPage
    {
        public ProductLineSaleStoreAchievedPage(
               string distributorName = null,
               string subsidiaryName = null,
           DateTime? queryDate = null)
        {
            InitializeComponent();

            // On iOS the list height is fixed to the screen height in device-independent units,
            // for example 2436 pixels / density 3 = 812.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ListView.HeightRequest = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
            }
            viewModel.Init(distributorName, subsidiaryName, queryDate);
        }

        private async void Filter_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var filterPage = new SaleVolumeFilterPage(viewModel.QueryParam?.SelectDate, param =>
            {
                // Builds a new parameter holding only the date, so any other fields of the
                // previous one are not carried over.
                viewModel.QueryParam = new AlreadyVisitFilterParam { SelectDate = param };
            });

            filterPage.BackgroundClicked += FilterPage_BackgroundClicked;
            viewModel.IsFilterOpen = true;
            await this.ShowAsDownAsync(Toolbar, filterPage);
        }

        private void FilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            viewModel.IsFilterOpen = false;
        }
    }
}
