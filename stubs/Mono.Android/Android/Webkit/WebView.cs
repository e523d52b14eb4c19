// Stand-in for Android.Webkit.WebView and WebSettings: a web view that keeps the address it was told to load, its
// settings, its clients and the script interfaces added to it. No page runs on this device: a script it is asked to
// evaluate is printed ("[web] <script>", as the text screen prints the scripts of the Forms web views) and gives no
// result; a load tells the view's client that the page started and finished.
using System.Collections.Generic;
using Android.Content;

namespace Android.Webkit
{
    public enum CacheModes
    {
        Default = -1,
        Normal = 0,
        CacheElseNetwork = 1,
        NoCache = 2,
        CacheOnly = 3
    }

    public class WebSettings : Java.Lang.Object
    {
        private bool _supportZoom = true;

        public CacheModes CacheMode { get; set; } = CacheModes.Default;

        public bool JavaScriptEnabled { get; set; }

        public bool AllowUniversalAccessFromFileURLs { get; set; }

        public bool AllowFileAccessFromFileURLs { get; set; }

        public bool AllowFileAccess { get; set; }

        public bool AllowContentAccess { get; set; } = true;

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; } = true;

        public void SetSupportZoom(bool support) => _supportZoom = support;

        public bool SupportZoom() => _supportZoom;
    }

    public class WebView : Android.Views.View
    {
        private readonly Dictionary<string, Java.Lang.Object> _javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>The address last loaded.</summary>
        public string Url { get; private set; }

        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        /// <summary>The objects added for the page's scripts, by the name the page reaches them under.</summary>
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => _javascriptInterfaces;

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => _javascriptInterfaces[interfaceName] = obj;

        public void RemoveJavascriptInterface(string name) => _javascriptInterfaces.Remove(name);

        public void LoadUrl(string url) => LoadUrl(url, null);

        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            Url = url;
            WebViewClient?.OnPageStarted(this, url, null);
            WebViewClient?.OnPageFinished(this, url);
        }

        /// <summary>No script runs here: the script is printed, and its result is null.</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            script ??= "";
            System.Console.WriteLine("[web] " + (script.Length > 4000 ? script.Substring(0, 3997) + "..." : script));
            resultCallback?.OnReceiveValue(null);
        }

        public void Destroy()
        {
            _javascriptInterfaces.Clear();
            WebViewClient = null;
            WebChromeClient = null;
        }
    }

    /// <summary>Marks a method that the page's scripts may call.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : System.Attribute
    {
    }

    /// <summary>Takes a value the web view hands back (a script's result, the files chosen).</summary>
    public interface IValueCallback : Android.Runtime.IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
