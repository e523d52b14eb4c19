// Stand-in for Android.Webkit.WebViewClient and what it is told about (requests, errors, responses): the web view's
// client, with Android's defaults (an SSL error cancels the load, no request is intercepted or overridden).
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Net.Http;
using Android.Runtime;
using Java.Interop;

namespace Android.Webkit
{
    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        UnsupportedAuthScheme = -3,
        Authentication = -4,
        ProxyAuthentication = -5,
        Connect = -6,
        Io = -7,
        Timeout = -8,
        RedirectLoop = -9,
        UnsupportedScheme = -10,
        FailedSslHandshake = -11,
        BadUrl = -12,
        File = -13,
        FileNotFound = -14,
        TooManyRequests = -15,
        UnsafeResource = -16
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }

        IDictionary<string, string> RequestHeaders { get; }
    }

    public class WebResourceError : Java.Lang.Object
    {
    }

    /// <summary>A response the app gives for a request instead of the network: its type, encoding, status, headers and
    /// data.</summary>
    public class WebResourceResponse : Java.Lang.Object
    {
        private const string Constructor = "<init>.(Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/util/Map;Ljava/io/InputStream;)V";

        static WebResourceResponse()
        {
            // The Java constructor's body, for a response built through the class's peer members.
            JavaSide.Register("android/webkit/WebResourceResponse", Constructor, (self, args) =>
            {
                if (self is WebResourceResponse response)
                    response.Set(args[0] as string, args[1] as string, args[2] is int status ? status : 200, args[3] as string,
                        args[4] as IDictionary<string, string>, args[5]);
                return null;
            });
        }

        public WebResourceResponse(string mimeType, string encoding, Stream data) => Set(mimeType, encoding, 200, "OK", null, data);

        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase,
            IDictionary<string, string> responseHeaders, Stream data) =>
            Set(mimeType, encoding, statusCode, reasonPhrase, responseHeaders, data);

        protected WebResourceResponse(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string MimeType { get; private set; }

        public string Encoding { get; private set; }

        public int StatusCode { get; private set; }

        public string ReasonPhrase { get; private set; }

        public IDictionary<string, string> ResponseHeaders { get; private set; }

        /// <summary>The response's data (a .NET stream, or a Java input stream when built through the peer members).</summary>
        public object Data { get; private set; }

        private void Set(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> headers, object data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            ResponseHeaders = headers;
            Data = data;
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        /// <summary>As on Android, a page whose certificate fails is not loaded.</summary>
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) => handler?.Cancel();

        public virtual void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }
}
