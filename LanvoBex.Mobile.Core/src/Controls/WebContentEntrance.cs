using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// The web page of an entrance view (the home tab): a HybridWebView showing Source. With
    /// AppendToken the signed-in user's token goes along in the address when it has none yet.
    /// Links the page opens through the bridge ("native:OpenUrl?&lt;url&gt;") are raised as
    /// OpenUrlHandler when someone listens to it.
    /// </summary>
    public class WebContentEntrance : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(WebViewSource), typeof(WebContentEntrance),
                propertyChanged: (bindable, oldValue, newValue) => ((WebContentEntrance)bindable).Load());

        public static readonly BindableProperty AppendTokenProperty =
            BindableProperty.Create(nameof(AppendToken), typeof(bool), typeof(WebContentEntrance), false);

        public event EventHandler<OpenUrlEventArg> OpenUrlHandler;

        public WebContentEntrance()
        {
            WebView = new HybridWebView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            WebView.NativeEventHandler += OnNativeEvent;
            Content = WebView;
        }

        public HybridWebView WebView { get; }

        public WebViewSource Source
        {
            get => (WebViewSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool AppendToken
        {
            get => (bool)GetValue(AppendTokenProperty);
            set => SetValue(AppendTokenProperty, value);
        }

        public void Reload() => WebView.Reload();

        private void Load()
        {
            var source = Source;
            if (AppendToken && source is UrlWebViewSource url && !string.IsNullOrEmpty(url.Url)
                && !string.IsNullOrEmpty(PreferenceService.Token) && !url.Url.Contains("token="))
            {
                source = new UrlWebViewSource
                {
                    Url = url.Url + (url.Url.Contains("?") ? "&" : "?") + $"token=Bearer%20{PreferenceService.Token}"
                };
            }

            WebView.Source = source;
        }

        private void OnNativeEvent(object sender, NativeProcessorEventArg arg)
        {
            var (funName, param) = HybirdPlugin.ParseNativeData2Fun(arg.NativeData ?? string.Empty);
            if (funName == "OpenUrl" && !string.IsNullOrEmpty(param))
            {
                OpenUrlHandler?.Invoke(this, new OpenUrlEventArg(param));
            }
        }
    }

    public class OpenUrlEventArg : EventArgs
    {
        public OpenUrlEventArg(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
