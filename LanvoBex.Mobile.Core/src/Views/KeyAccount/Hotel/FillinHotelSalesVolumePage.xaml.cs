/*
 * Shows a page for entering a hotel customer's sales volume. The constructor gives the view model
 * a callback that shows a popup with a single button when entry is not allowed, then loads the
 * view model with the customer. While the page is visible, the Android keyboard resizes the
 * window, and pan mode is restored when the page is left.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.Hotel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FillinHotelSalesVolumePage : ToolbarPage
    {
        public FillinHotelSalesVolumePage(long customerId,string customerName)
		{
			InitializeComponent();
			viewModel.DisallowFillinSaleVolumeCallback = async () =>
			{
				var alert = new AlertMessagePage("销量填写", "只有每月1 - 5日可以填写", true)
				{
					CommitCallback = async () =>
					{
						// AutoClose is false, so this commit handler must close the popup itself.
						await NavigationHelper.PopPopupAsync(true);
					},
					AutoClose = false
				};
				// The popup offers only one way to dismiss it.
				alert.HideCancelButton();
				await NavigationHelper.PushPopupAsync(alert);
				return true;
			};
			viewModel.Init(customerId, customerName);
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This setting applies to the whole app, and resizing keeps the input fields above the
            // keyboard.
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
			// The app-wide setting goes back to pan, so other pages keep their usual keyboard
			// behaviour.
			Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
        }

    }
}
