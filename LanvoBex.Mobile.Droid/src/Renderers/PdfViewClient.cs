/*
 * Reports WebView load outcomes to the shared PDF viewer element: a finished page sends Success,
 * and either error callback sends Error. The client also builds an asset loader that routes
 * /sdcard/ paths to the handler below, which opens the file and tags it with a MIME type taken
 * from its extension.
 */
using AndroidX.WebKit;
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;
using Java.Net;
using LanvoBex.Mobile.Core.Controls.Pdf;
using Java.Interop;
using Java.Lang;
using System;
using System.IO;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class PdfViewClient : WebViewClient
    {
        /// <summary>
        /// May be null when the renderer builds this client before an element is attached, hence
        /// the null checks in each callback.
        /// </summary>
        private PDFViewer _element;
        private WebViewAssetLoader _webViewAssetLoader;

        public PdfViewClient(PDFViewer element)
        {
            _element = element;
            _webViewAssetLoader = new WebViewAssetLoader.Builder()
            .AddPathHandler("/sdcard/", new SdcardStoragePathHandler())
            .Build();
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _element?.SendPdfLoaded(LoadResultStatus.Success);
        }

        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            _element?.SendPdfLoaded(LoadResultStatus.Error);
        }

        /// <summary>
        /// This overload also fires for failing subresources, so any failed request reports Error.
        /// </summary>
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            _element?.SendPdfLoaded(LoadResultStatus.Error);
        }
    }

    /// <summary>
    /// Serves paths under /sdcard/ from the file system, with the MIME type taken from the file
    /// extension.
    /// </summary>
    public class SdcardStoragePathHandler : Java.Lang.Object, WebViewAssetLoader.IPathHandler
    {
        public WebResourceResponse Handle(string filePath)
        {
            // E.g. "/sdcard/a.pdf" gives "pdf"; an unknown extension leaves the MIME type null.
            var filExtension = MimeTypeMap.GetFileExtensionFromUrl(filePath);
            var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(filExtension);
            try
            {
                // The stream stays open because the response reads from it after Handle returns.
                FileStream fileStream = System.IO.File.Open(filePath, FileMode.Open);
                return new WebResourceResponse(mimeType, "UTF-8", fileStream);
            }
            catch(System.Exception e)
            {
                // A missing or unreadable file yields null, which lets the asset loader treat the
                // path as unhandled.
                return null;
            }
        }
    }
}
