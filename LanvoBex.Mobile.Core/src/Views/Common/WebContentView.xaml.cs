/*
 * Hosts a hybrid web view with a toolbar and a progress bar, driven by a bound
 * WebContentViewModel. Cookies are attached to the web view before the view model is given the
 * source to load. When the binding context changes, the view hands the view model delegates for
 * running JavaScript and going back, so the view model can act on the web view without holding it.
 * OnCreate binds a plugin to the view model and web view, and OnDestory disposes it. While loaded,
 * every navigation inside the web view is canceled and opened on a new WebContentPage instead.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// 内置浏览器内容
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebContentView : ContentView
    {
        /// <summary>
        /// The pages bind it to their own view model.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty =
            BindableProperty.Create(nameof(ViewModel), typeof(WebContentViewModel), typeof(WebContentView), default(
                WebContentViewModel), BindingMode.OneWay);

        /// <summary>
        /// 是否显示Toolbar
        /// </summary>
        public static readonly BindableProperty IsToolbarVisibleProperty =
            BindableProperty.Create(nameof(IsToolbarVisible), typeof(bool), typeof(WebContentView), true, BindingMode.OneWayToSource);

        /// <summary>
        /// 导航栏
        /// </summary>
        public View Toolbar => toolbar;

        public HybridWebView WebView => webView;

        public ProgressBar ProgressBar => progressBar;

        public WebContentView()
        {
            InitializeComponent();
        }

        private HybirdPlugin _hybirdPlugin;

        /// <summary>
        /// Being async void, callers cannot await it. With cookies, it returns at the Android delay
        /// before InitSource runs.
        /// </summary>
        public async void LoadUrlAndCookies(WebViewSource source, CookieCollection cookies = null, bool appendToken = true, bool appendBearer = true)
        {
            if (cookies != null)
            {
                System.Net.CookieContainer cc = new CookieContainer();
                var list = new List<WebCookies>();
                var webview = source as UrlWebViewSource;

                // Cookies are tied to a URL only when the source is a UrlWebViewSource whose Url
                // parses. Otherwise the web view gets an empty cookie list.
                if (webview != null && Uri.TryCreate(webview.Url, UriKind.RelativeOrAbsolute, out var url))
                {
                    list.Add(new WebCookies { Url = url, Cookies = cookies });
                }

                WebView.WebCookies = list;

                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    // On Android only, InitSource is put off by 50 ms after the cookie list is
                    // assigned.
                    await Task.Delay(50);
                }
            }

            ViewModel?.InitSource(source, appendToken, appendBearer);
        }

        /// <summary>
        /// The view model's back command takes priority, then the web view's own history. A false
        /// result means neither could go back, so the caller should handle the back action itself.
        /// </summary>
        public bool Back()
        {
            if (ViewModel != null && ViewModel.GobackCommand.CanExecute(null))
            {
                ViewModel.GobackCommand?.Execute(null);
                return true;
            }

            if (WebView.CheckCanGoBack())
            {
                WebView.GoBack();
                return true;
            }

            return false;
        }

        public WebContentViewModel ViewModel
        {
            get => (WebContentViewModel) GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public bool IsToolbarVisible
        {
            get => (bool) GetValue(IsToolbarVisibleProperty);
            set => SetValue(IsToolbarVisibleProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.ViewModel != null)
            {
                // These delegates let the view model run script and go back on this view's web
                // view.
                this.ViewModel.JsFunc = JsFunc;
                this.ViewModel.GoBackFunc = GoBackFunc;
            }
        }

        public void OnCreate()
        {
            _hybirdPlugin = HybirdPlugin.Bind(this.ViewModel, this.webView);
        }

        public void OnDestory()
        {
            if (ViewModel != null)
            {
                this.ViewModel.JsFunc = JsFunc;
                this.ViewModel.GoBackFunc = GoBackFunc;
                // The plugin is disposed only when a view model is present.
                this._hybirdPlugin?.Dispose();
            }
        }
        private void WebView_LoadProgressChanged(object sender, int e)
        {
            if (!progressBar.IsVisible)
            {
                progressBar.IsVisible = true;
            }
            // The 0–100 value is scaled to 0–1. For example, 45 shows 0.45, while 95 becomes 0.95
            // and hides the bar until the next progress event.
            progressBar.Progress = e / 100.0;
            if (progressBar.Progress > 0.9)
            {
                progressBar.IsVisible = false;
            }
        }


        /// <summary>
        /// Unlike Back, this ignores the view model's command and checks only the web view history.
        /// </summary>
        public bool Goback()
        {
            if (webView.CheckCanGoBack())
            {
                webView.GoBack();
                return true;
            }

            return false;
        }

        private bool GoBackFunc()
        {
            if (this.webView.CheckCanGoBack())
            {
                this.webView.GoBack();
                return true;
            }
            else
            {
                return false;
            }
        }

        private Task JsFunc(string js)
        {
            // Failures from evaluating the script are passed through IgnoreExceptionAsync rather
            // than returned as-is.
            return this.webView.EvaluateJavaScriptAsync(js).IgnoreExceptionAsync(true);
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            webView.Navigating += this.WebViewOnNavigating;
        }

        private void WebViewOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Each navigation is canceled while this handler is attached. The target URL is then
            // pushed as a new WebContentPage.
            e.Cancel = true;
            NavigationHelper.PushPageAsync<WebContentPage>(new WebContentPage(e.Url));
        }
        private void OnUnloaded(object sender, EventArgs e)
        {
            // Detaching here matches the attach in OnLoaded, so a reloaded view does not add the
            // handler twice.
            webView.Navigating -= this.WebViewOnNavigating;
        }
    }
}
