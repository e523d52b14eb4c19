/*
 * Shows a web page whose address is built from a control type and an optional customer id, with
 * empty cookie collections registered for a fixed address and for the built address before
 * loading. The constructor starts Init without awaiting it. Init assigns the cookies, pauses
 * briefly, sets the source and then subscribes the progress and navigation handlers that show and
 * hide the progress bar. Back presses step back through web history first and close the page only
 * when no history remains.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Zalnotix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZalnotixWebPage : ToolbarPage
    {
        public ZalnotixWebPage(WebControlType controlType, long? customerId = null)
        {
            InitializeComponent();//初始化组件

            Init(controlType, customerId);
        }

        /// <summary>
        /// Runs without being awaited from the constructor, so the page can appear before the URL
        /// is built and the source is set.
        /// </summary>
        private async void Init(WebControlType controlType, long? customerId = null)
        {
            var cookies = new List<WebCookies>();//添加自定义cookie要保存的正在访问的地址
            imageClose.Clicked += ImageClose_Clicked;///注册关闭点击


            if (Uri.TryCreate("https://chatapp.example", UriKind.RelativeOrAbsolute, out var uriCookie))
            {
                cookies.Add(new LanvoBex.Mobile.Core.Controls.WebCookies()
                {
                    Url = uriCookie,
                    Cookies = new CookieCollection()
                });
            }

            var url = await ZalnotixWebControl.CreateZalnotixWebUrl(controlType, customerId);//制作链接
            // If the built string does not parse, no cookie entry is added for it, but it is still
            // used as the source.
            if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out var uri))
            {
                cookies.Add(new LanvoBex.Mobile.Core.Controls.WebCookies()
                {
                    Url = uri,
                    Cookies = new CookieCollection() 
                });
            }
            // Cookies are assigned before the source so they are in place when loading starts.
            webView.WebCookies = cookies;///保存cookie

            await Task.Run(() =>
            {
                return Task.Delay(100);///延迟一下。
            });
            webView.Source = url;
            webView.LoadProgressChanged += WebView_LoadProgressChanged;
            webView.Navigated += WebView_Navigated;
        }

        private async void ImageClose_Clicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
             progressBar.IsVisible = false;
        }

        private void WebView_LoadProgressChanged(object sender, int e)
        {
            if (!progressBar.IsVisible)
            {
                progressBar.IsVisible = true;
            }

            // Progress arrives as 0–100 and is scaled to 0–1; for example, 45 becomes 0.45, and 95
            // exceeds 0.9 and hides the bar.
            progressBar.Progress = e / 100.0;

            // 直接检查并关闭 ProgressBar，不需要 Dispatcher.Invoke
            if (progressBar.Progress > 0.9)
            {
                progressBar.IsVisible = false;
            }

        }

        public override async void OnBackButtonClick()
        {
            // A true result means the web view went back, so the page stays open.
            if (!OnBackButtonPressed())
            {
                await NavigationHelper.PopPageAsync();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (webView.CanGoBack)
            {
                webView.GoBack();
                return true;
            }
           return base.OnBackButtonPressed();
        }
    }
}
