// Stand-in for Xamarin.Forms.Platform.Android.WebViewRenderer, FormsWebViewClient and FormsWebChromeClient: the
// renderer of a Forms WebView, whose native control is an Android web view (stand-in: it keeps the address and
// prints scripts). It loads the element's source, runs the element's scripts in the native view, and tells the
// element when a navigation starts (which the element may cancel) and when a page has loaded.
using System.Threading.Tasks;
using Android.Content;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    public class WebViewRenderer : ViewRenderer<WebView, AWebView>, IWebViewDelegate
    {
        public WebViewRenderer(Context context) : base(context)
        {
        }

        protected internal IWebViewController ElementController => Element;

        protected override AWebView CreateNativeControl() => new AWebView(Context);

        protected virtual FormsWebViewClient GetWebViewClient() => new FormsWebViewClient(this);

        protected virtual FormsWebChromeClient GetFormsWebChromeClient() => new FormsWebChromeClient();

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                e.OldElement.EvalRequested -= OnEvalRequested;
                e.OldElement.EvaluateJavaScriptRequested -= OnEvaluateJavaScriptRequested;
            }
            if (e.NewElement == null) return;
            if (Control == null)
            {
                var webView = CreateNativeControl();
                webView.SetWebViewClient(GetWebViewClient());
                webView.SetWebChromeClient(GetFormsWebChromeClient());
                SetNativeControl(webView);
            }
            e.NewElement.EvalRequested += OnEvalRequested;
            e.NewElement.EvaluateJavaScriptRequested += OnEvaluateJavaScriptRequested;
            Element.Source?.Load(this);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == WebView.SourceProperty.PropertyName) Element.Source?.Load(this);
        }

        public void LoadUrl(string url)
        {
            if (!SendNavigatingCanceled(url)) Control?.LoadUrl(url);
        }

        public void LoadHtml(string html, string baseUrl)
        {
            if (!SendNavigatingCanceled(baseUrl)) Control?.LoadUrl(baseUrl ?? "about:blank");
        }

        /// <summary>Tells the element a navigation to the URL starts; true when the element cancelled it.</summary>
        protected internal bool SendNavigatingCanceled(string url)
        {
            if (Element == null || string.IsNullOrWhiteSpace(url)) return true;
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            ElementController.SendNavigating(args);
            return args.Cancel;
        }

        private void OnEvalRequested(object sender, Xamarin.Forms.Internals.EvalRequested e) => Control?.EvaluateJavascript(e.Script, null);

        private Task<string> OnEvaluateJavaScriptRequested(string script)
        {
            Control?.EvaluateJavascript(script, null);
            return Task.FromResult<string>(null);
        }
    }

    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        private readonly WebViewRenderer _renderer;

        public FormsWebViewClient(WebViewRenderer renderer) => _renderer = renderer;

        public override bool ShouldOverrideUrlLoading(AWebView view, string url) => _renderer.SendNavigatingCanceled(url);

        /// <summary>Tells the element the page has loaded.</summary>
        public override void OnPageFinished(AWebView view, string url)
        {
            base.OnPageFinished(view, url);
            _renderer.ElementController?.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage,
                new UrlWebViewSource { Url = url ?? "" }, url, WebNavigationResult.Success));
        }
    }

    public class FormsWebChromeClient : global::Android.Webkit.WebChromeClient
    {
    }
}
