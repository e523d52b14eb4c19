/*
 * Shows a page that initialises its view model when built and opens a filter panel below the
 * toolbar on tap. The panel receives the current query parameters and writes its choice back
 * through a callback, while the view model's filter-open flag tracks whether the panel is showing.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.GoalAchieved;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.GloalAchieved
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTerminalAchievedPage : ToolbarPage
    {
        public CustomerTerminalAchievedPage()
        {
            InitializeComponent();
            // On iOS, the list height is set to the screen height in pixels divided by the display
            // density, giving device-independent units; for example, 2436 / 3 = 812.
            if (Device.RuntimePlatform == "iOS")
                ListView.HeightRequest = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
            viewModel.Init();
        }

        async void Filter_GestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // The callback replaces the view model's query parameters with the ones picked in the
            // filter page.
            var filterPage = new CustomerTerminalAchieveFilterPage(viewModel.QueryParam, (param) => { viewModel.QueryParam = param; });
            filterPage.BackgroundClicked += FilterPage_BackgroundClicked;
            viewModel.IsFilterOpen = true;
            await this.ShowAsDownAsync(Toolbar, filterPage);
        }

        void FilterPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            // Clicking the filter page's background only clears the flag that was set when the
            // filter opened.
            viewModel.IsFilterOpen = false;
        }
    }
}
