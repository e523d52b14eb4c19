/*
 * Loads a sales web page into WebContentView, with query parameters taken from a JSON object of
 * string pairs. Page lifecycle calls are forwarded to that view. While the page is visible,
 * Android's soft-input adjust mode is switched to Pan, and the earlier mode is put back when it
 * hides. Both back paths let the web view handle navigation before the page does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Web;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Application = Xamarin.Forms.Application;
using AW = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application;
using LanvoBex.Mobile.Core.Controls;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core.Views.Web
{
    public partial class SalesVolumeWebPage
    {
        public SalesVolumeWebPage(string param)
        {
            InitializeComponent();

            // A null or empty param gives an empty dictionary, so the URL ends in a bare "?".
            // Non-empty input must be a flat JSON object of strings.
            var dic = string.IsNullOrEmpty(param) ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(param);
            // Keys and values are percent-escaped before being joined with "&". A null value
            // becomes empty, so {"k":"a b"} yields "k=a%20b".
            var p=dic.Select(t => Uri.EscapeDataString(t.Key) + "=" + Uri.EscapeDataString(t.Value ?? "")).ToList().Splice("&");
            string url = ApiConstants.AppEmpSalesUrl + "?" + p;
            WebContentView.LoadUrlAndCookies( url);
        }

        WindowSoftInputModeAdjust _lastAjust;

        private void OnQueryClick(object sender, EventArgs e)
        {
            StartQuery();
#pragma warning disable CS0618 // 类型或成员已过时
            WebContentView.WebView.Navigated += WebViewOnNavigated;
#pragma warning restore CS0618 // 类型或成员已过时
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
            // The current mode is saved before it is overridden, so that OnDisappearing can
            // restore it.
            _lastAjust = AW.GetWindowSoftInputModeAdjust(Application.Current.On<Android>());
            AW.UseWindowSoftInputModeAdjust(Application.Current.On<Android>(), WindowSoftInputModeAdjust.Pan);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AW.UseWindowSoftInputModeAdjust(Application.Current.On<Android>(), _lastAjust);
        }

        void WebViewOnNavigated(object sender, WebNavigatedEventArgs e)
        {
        }

        void StartQuery()
        {
#pragma warning disable CS0618 // 类型或成员已过时
            // The page's own script runs the search. The returned task is not awaited.
            WebContentView.WebView.EvaluateJavaScriptAsync("window:goSearch4SalerReport()");
#pragma warning restore CS0618 // 类型或成员已过时
        }

        protected override bool OnBackButtonPressed()
        {
            // A true result means the web view went back in its own history, so the event is
            // consumed.
            if (WebContentView.Back())
            {
                return true;
            }
            return base.OnBackButtonPressed();
        }

        public override void OnBackButtonClick()
        {
            // Same rule as the hardware back button: the page's default handling runs only when
            // the web view cannot go back.
            if (WebContentView.Back())
            {
                return;
            }
            base.OnBackButtonClick();
        }
    }
}
