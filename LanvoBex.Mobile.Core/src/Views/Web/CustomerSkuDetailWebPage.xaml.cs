/*
 * Shows a web URL under a given title, tying the web view's create and destroy to the page's
 * lifecycle. While visible it switches the Android soft keyboard to Pan, then restores the earlier
 * mode. Both the hardware and toolbar back presses step back through the web view first.
 */
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerSkuDetailWebPage : ToolbarPage
    {
        /// <summary>
        /// Soft input mode captured in OnAppearing, so that OnDisappearing can restore it.
        /// </summary>
        private WindowSoftInputModeAdjust _lastAjust;

        public CustomerSkuDetailWebPage(CustomerSKUJumpType sKUJumpType, string pageTitle, string webUrl)
        {
            InitializeComponent();

            ViewModel.PageTitle = pageTitle;

            WebContentView.LoadUrlAndCookies(webUrl, null, false, true);
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            WebContentView.OnCreate();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            WebContentView.OnDestory();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The setting is application-wide, so it is saved first; otherwise other pages would
            // keep Pan.
            _lastAjust = Xamarin.Forms.Application.Current.On<Android>().GetWindowSoftInputModeAdjust();
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(_lastAjust);
        }

        protected override bool OnBackButtonPressed()
        {
            // True means the web view went back in its own history, so the press is consumed and
            // the page stays open.
            if (WebContentView.Back())
            {
                return true;
            }

            return base.OnBackButtonPressed();
        }

        public override void OnBackButtonClick()
        {
            if (WebContentView.Back())
            {
                return;
            }

            // Only when the web view cannot go back does the toolbar back reach the base page.
            base.OnBackButtonClick();
        }
    }
}
