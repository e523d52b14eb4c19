using System;
using System.Collections.Generic;
using System.Net;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Page showing a web address in the app's browser (WebContentView). The view model comes from
    /// GenerateViewModel when the page is added; addresses loaded before that are loaded then.
    /// </summary>
    public class WebContentPage : BasePage
    {
        private readonly WebViewSource _source;
        private readonly CookieCollection _cookies;
        private readonly Action _backCallback;
        private readonly Dictionary<string, object> _parameters;
        private readonly bool _tokenBearer;
        private Action _pendingLoad;

        public WebContentPage(WebViewSource source = null, string title = null, CookieCollection cookies = null,
            Action backCallback = null, Dictionary<string, object> parameters = null, bool showLoadingPageFirst = false,
            Config config = null, bool tokenBearer = true)
        {
            _source = source;
            _cookies = cookies;
            _backCallback = backCallback;
            _parameters = parameters;
            _tokenBearer = tokenBearer;
            Title = title;
            Config = config ?? new Config();

            WebContentView = new WebContentView { IsToolbarVisible = Config.ShowToolbar };
            if (Config.IsHideProgress)
            {
                WebContentView.ProgressBar.IsVisible = false;
            }
            Content = WebContentView;
            if (showLoadingPageFirst)
            {
                // Shown until the view model's Source is set; the view's binding of Source stays.
                var loading = new HtmlWebViewSource { Html = "<html><body>加载中...</body></html>" };
                WebContentView.WebView.SetBinding(WebView.SourceProperty, new Binding(nameof(WebContentViewModel.Source)) { TargetNullValue = loading, FallbackValue = loading });
            }
        }

        /// <summary>The display options the page was opened with.</summary>
        public Config Config { get; }

        public WebContentView WebContentView { get; }

        public WebContentViewModel ViewModel { get; private set; }

        /// <summary>
        /// Loads the address; before the page is added the load waits until it is.
        /// </summary>
        protected virtual void LoadUrlAndCookies(WebViewSource source, CookieCollection cookies = null, bool appendToken = true, bool tokenBearer = true)
        {
            if (ViewModel == null)
            {
                _pendingLoad = () => LoadUrlAndCookies(source, cookies, appendToken, tokenBearer);
                return;
            }
            WebContentView.LoadUrlAndCookies(source, cookies, appendToken, tokenBearer);
        }

        protected void LoadUrlAndCookies(WebViewSource source, bool showLoadingPageFirst)
        {
            LoadUrlAndCookies(source, _cookies, true, _tokenBearer);
        }

        /// <summary>Loads the address with the given display options.</summary>
        protected void LoadUrlAndCookies(WebViewSource source, Config config)
        {
            if (config != null)
            {
                WebContentView.IsToolbarVisible = config.ShowToolbar;
                WebContentView.ProgressBar.IsVisible = !config.IsHideProgress && WebContentView.ProgressBar.IsVisible;
            }
            LoadUrlAndCookies(source, _cookies, true, _tokenBearer);
        }

        protected virtual WebContentViewModel GenerateViewModel(Dictionary<string, object> parameters)
        {
            return new WebContentViewModel { PageTitle = Title };
        }

        /// <summary>Runs once the view model is in place; loads the address the page was opened with.</summary>
        protected virtual void Inited()
        {
            if (_source != null)
            {
                LoadUrlAndCookies(_source, _cookies, true, _tokenBearer);
            }
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            if (ViewModel != null) return;

            ViewModel = GenerateViewModel(_parameters) ?? new WebContentViewModel();
            if (string.IsNullOrEmpty(ViewModel.PageTitle))
            {
                ViewModel.PageTitle = Title;
            }
            WebContentView.ViewModel = ViewModel;
            WebContentView.OnCreate();
            Initialized = true;

            var pending = _pendingLoad;
            _pendingLoad = null;
            if (pending != null)
            {
                pending();
            }
            else
            {
                Inited();
            }
        }

        protected override void OnDestroy()
        {
            WebContentView.OnDestory();
            base.OnDestroy();
            _backCallback?.Invoke();
        }

        protected override bool OnBackButtonPressed()
        {
            return WebContentView.Back() || base.OnBackButtonPressed();
        }
    }
}
