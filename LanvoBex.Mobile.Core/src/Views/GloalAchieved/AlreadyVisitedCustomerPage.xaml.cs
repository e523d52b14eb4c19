/*
 * Shows a page for one customer type and opens a filter panel that drops down from the toolbar.
 * The filter's callback writes its result into the view model's QueryParam, and IsFilterOpen
 * tracks whether the panel is open.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlreadyVisitedCustomerPage : ToolbarPage
    {
        public AlreadyVisitedCustomerPage(long customerTypeId)
        {
            InitializeComponent();

            // On iOS the list gets the screen height in device-independent units; for example,
            // 2436 pixels at density 3 gives 812.
            if (Device.RuntimePlatform == Device.iOS)
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;

            viewModel.Init(customerTypeId);
        }

        private async void Filter_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            AlearyVisitCustomerFilterPage page = new(viewModel.QueryParam, param =>
            {
                viewModel.QueryParam = param;
            });
            page.BackgroundClicked += FilterPage_BackgroundClicked;

            // Set before awaiting the panel; only the background-click handler below sets it back
            // to false.
            viewModel.IsFilterOpen = true;
            await this.ShowAsDownAsync(Toolbar, page, true);
        }

        private void FilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            viewModel.IsFilterOpen = false;
        }
    }
}
