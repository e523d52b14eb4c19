/*
 * Hosts a web view that loads the business analysis address and lets the user start a search by
 * running script in that page. Lifecycle calls are passed on to the embedded view. While the page
 * is visible, the Android keyboard mode is set to pan and the earlier mode is restored afterwards.
 * Both back paths first try to go back within the web view.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BusinessAnalysisWebPage
    {
        /// <summary>
        /// Android keyboard adjust mode that was in effect before this page appeared. OnAppearing
        /// saves it and OnDisappearing puts it back.
        /// </summary>
        private WindowSoftInputModeAdjust _lastAjust;

        public BusinessAnalysisWebPage()
        {
            InitializeComponent();

            WebContentView.LoadUrlAndCookies(ApiConstants.AppAnalysisUrl, null, true, true);
        }

        private void OnQueryClick(object sender, EventArgs e)
        {
            this.StartQuery();
            this.WebContentView.WebView.Navigated += WebViewOnNavigated;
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

        private void WebViewOnNavigated(object sender, WebNavigatedEventArgs e)
        {
        }

        private void StartQuery()
        {
            // Runs the web page's own search function. The returned task is not awaited, so the
            // click handler goes on without the script result.
            WebContentView.WebView.EvaluateJavaScriptAsync("window:goSearch4BA()");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _lastAjust = Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>()
                .GetWindowSoftInputModeAdjust();
            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>()
                .UseWindowSoftInputModeAdjust(Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>()
                .UseWindowSoftInputModeAdjust(_lastAjust);
        }

        protected override bool OnBackButtonPressed()
        {
            // If Back reports that it went back within the web view, returning true keeps the
            // platform from closing this page.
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
            base.OnBackButtonClick();
        }
    }
}
