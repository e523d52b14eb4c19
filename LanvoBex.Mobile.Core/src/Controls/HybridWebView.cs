/*
 * Defines a Xamarin.Forms WebView that injects a script after every navigation, once the view has
 * a parent. The script rewrites the page's http links so that taps go through
 * window.jsBridge.invokeNativeMethod instead of navigating. The view also carries bindable cookie,
 * cache and navigation-blocking settings. Its events and Send methods let platform code report
 * load progress and full-screen changes, and the file adds the small WebCookies and
 * NativeProcessorEventArg data types.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class HybridWebView : WebView
    {
        private const string HrefBlankToSelf = @"javascript: var allLinks = document.getElementsByTagName('a');" +
                                               @"if (allLinks){var i;for (i=0; i<allLinks.length; i++)" +
                                               @"{var link = allLinks[i];var href = link.getAttribute('href'); " +
                                               @"if (href && href.startsWith('http'))" +
                                               @"{console.log(`find a href:${href}`);var openMethod = `native:OpenUrl?${href}`;link.setAttribute('onClick', `window.jsBridge.invokeNativeMethod('${openMethod}' , '');`);link.setAttribute('href', 'javascript:void(0);')" +
                                               @"}}}console.log('replace link succeed');";

        /// <summary>
        /// A public field, not an event, so assigning it replaces any earlier handler; nothing in
        /// this class invokes it.
        /// </summary>
        public EventHandler<NativeProcessorEventArg> NativeEventHandler;
        /// <summary>
        /// Set in the constructor to read CanGoBack; callers may assign a different check.
        /// </summary>
        public Func<bool> CheckCanGoBack;

        public event EventHandler<bool> IsFullScreenChanged;

        /// <summary>
        /// A script for the platform web view to run on the page as it is.
        /// </summary>
        public event EventHandler<string> JsOnlyRequested;

        /// <summary>
        /// Two-way bindable list of cookies per URL that defaults to null, so readers must handle a
        /// missing list.
        /// </summary>
        public static readonly BindableProperty WebCookiesProperty =
            BindableProperty.Create(nameof(WebCookies),
                typeof(List<WebCookies>),
                typeof(HybridWebView),
                default(List<WebCookies>),
                BindingMode.TwoWay);

        public static readonly BindableProperty PreventNavigationProperty =
            BindableProperty.Create(nameof(PreventNavigation),
                typeof(bool),
                typeof(HybridWebView),
                default(bool),
                BindingMode.TwoWay);

        public static readonly BindableProperty UseCacheProperty =
            BindableProperty.Create(nameof(UseCache),
                typeof(bool),
                typeof(HybridWebView),
                false,
                defaultBindingMode: BindingMode.TwoWay);

        public bool PreventNavigation
        {
            get => (bool)GetValue(PreventNavigationProperty);
            set => SetValue(PreventNavigationProperty, value);
        }

        public bool UseCache
        {
            get => (bool)GetValue(UseCacheProperty);
            set => SetValue(UseCacheProperty, value);
        }

        public HybridWebView()
        {
            CheckCanGoBack = () => CanGoBack;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The Navigated handler is attached only when a parent is set; nothing here detaches
            // it when the parent is cleared.
            if (this.Parent != null)
                this.Navigated += OnNavigated;
        }

        /// <summary>
        /// Waits one second after each navigation, then starts the link-rewriting script. The
        /// evaluation is not awaited, so its result and any failure are not observed here.
        /// </summary>
        async void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            await Task.Delay(TimeSpan.FromMilliseconds(1000));
            this.EvaluateJavaScriptAsync(HrefBlankToSelf);
        }

        public List<WebCookies> WebCookies
        {
            get => (List<WebCookies>)GetValue(WebCookiesProperty);
            set => SetValue(WebCookiesProperty, value);
        }

        public event EventHandler<int> LoadProgressChanged;

        /// <summary>
        /// Raises LoadProgressChanged with the given value and does nothing when no handler is
        /// attached.
        /// </summary>
        public void SendProgress(int progress)
        {
            LoadProgressChanged?.Invoke(this, progress);
        }

        /// <summary>
        /// Passes the flag to IsFullScreenChanged subscribers, with no effect when there are none.
        /// </summary>
        public void SendFullScreenChanged(bool fullScreenChanged)
        {
            IsFullScreenChanged?.Invoke(this, fullScreenChanged);
        }
    }

    public class WebCookies
    {
        public Uri Url { get; set; }
        public CookieCollection Cookies { get; set; }
    }

    /// <summary>
    /// Pairs a data string with a callback string, both set only through the constructor.
    /// </summary>
    public class NativeProcessorEventArg
    {
        public NativeProcessorEventArg(string nativeData, string callback)
        {
            NativeData = nativeData;
            Callback = callback;
        }

        public string NativeData { get; }
        public string Callback { get; }
    }
}
