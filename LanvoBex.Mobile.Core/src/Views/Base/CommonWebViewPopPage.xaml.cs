/*
 * A popup page showing web content; the title and source go through its view model, and each
 * finished navigation stops the progress indicator through an overridable hook.
 */
using System;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonWebViewPopPage : PopupPage
    {
        public CommonWebViewPopPage(String initTitle)
        {
            // Must run first, since the following lines use elements it builds from the XAML.
            InitializeComponent();
            HybirdPlugin.Bind(ViewModel, WebView);
            ProgressView.IsRunning = false;
            ViewModel.Title = initTitle;
        }

        private void HybridWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            OnSourceLoaded();
        }

        /// <summary>
        /// Write-only; the value goes to the view model, not straight to the web view.
        /// </summary>
        public WebViewSource Source
        {
            set
            {
                ViewModel.Source = value;
            }
        }

        /// <summary>
        /// Overrides that skip the base call won't stop the indicator.
        /// </summary>
        public virtual void OnSourceLoaded()
        {
            StopLoading();
        }

        public void StopLoading()
        {
            ProgressView.IsRunning = false;
        }
    }
}
