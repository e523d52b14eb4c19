/*
 * Shows a PDFViewer element in an Android WebView through a viewer page bundled under
 * android_asset/pdf/web. When PdfUri is set, the file is downloaded into the app's PDF directory
 * under a name made from an MD5 hex of the URI, and an existing file is reused. The download is
 * written to a _temp file and then moved into place. Start, integer progress percentages and
 * errors are reported back to the element. A new download cancels the previous one through the
 * shared CancellationTokenSource, and disposal cancels it too.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Java.IO;
using LanvoBex.Mobile.Core.Controls.Pdf;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Http;
using LanvoBex.Mobile.Droid.Extension;
using Xamarin.Forms.Platform.Android;
using File = System.IO.File;

[assembly: Xamarin.Forms.ExportRenderer(typeof(PDFViewer), typeof(LanvoBex.Mobile.Droid.Renderers.PdfViewerRenderer))]

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class PdfViewerRenderer : ViewRenderer<PDFViewer, WebView>
    {
        private WebView _webView;

        /// <summary>
        /// The client is created on first download and shared by later downloads.
        /// </summary>
        public CommonHttpClient HttpClient { get => _httpClient.Value; }

        private CancellationTokenSource _downloadingTokenSource;
        /// <summary>
        /// Last percentage sent, so SendProgress fires only when the integer value changes; it is
        /// not reset between downloads.
        /// </summary>
        private int _downloadProgress;
        private readonly Lazy<CommonHttpClient> _httpClient = new Lazy<CommonHttpClient>(() => new CommonHttpClient());

        public PdfViewerRenderer(Context context) : base(context)
        {
        }

        protected override WebView CreateNativeControl()
        {
            _webView = CreateWebView();
            return _webView;
        }

        private WebView CreateWebView()
        {
            WebView webView = new WebView(Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent),
                Settings =
                {
                    CacheMode = CacheModes.Default,
                    JavaScriptEnabled = true,
                    AllowUniversalAccessFromFileURLs = false
                }
            };

            webView.Settings.SetSupportZoom(true);
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.DisplayZoomControls = false;
            webView.Settings.AllowContentAccess = true;
            // File access lets the asset viewer page open the downloaded file from its local path.
            webView.Settings.AllowFileAccessFromFileURLs = true;
            webView.Settings.AllowFileAccess = true;
            // The client receives the element current at creation time.
            webView.SetWebViewClient(new PdfViewClient(Element));
            return webView;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<PDFViewer> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                SetNativeControl(CreateNativeControl());
            }

            // Loads the initial URI only on first attachment; later changes arrive through
            // OnElementPropertyChanged.
            if (e.OldElement == null && Element.PdfUri != null)
            {
                LoadPdfAsync(Element.PdfUri);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (string.Equals(e.PropertyName, PDFViewer.PdfUriProperty.PropertyName) && Element.PdfUri != null)
            {
                LoadPdfAsync(Element.PdfUri);
            }
        }

        /// <summary>pdf先下载到本地对应目录后，再通过pdf预览url加载</summary>
        private async void LoadPdfAsync(Uri pdfUri)
        {
            // async void, so every failure must be caught here; a download cancelled by a newer
            // one also ends up reported as Error.
            try
            {
                Element.SendLoadStarted();
                string filePath = await DownloadPdfAsync(pdfUri);
                _webView.LoadUrl($"file:///android_asset/pdf/web/viewer.html?file={filePath}");
            }
            catch
            {
                Element.SendPdfLoaded(LoadResultStatus.Error);
            }
        }

        private async Task<string> DownloadPdfAsync(Uri pdfUri)
        {
            // Cancels any download still running, since each call replaces the shared token
            // source.
            if (_downloadingTokenSource != null)
            {
                _downloadingTokenSource.Cancel();
            }

            _downloadingTokenSource = new CancellationTokenSource();
            CancellationToken token = _downloadingTokenSource.Token;

            byte[] buffer = new byte[8192];
            string fileName = GenernalFileName(pdfUri);
            Java.IO.File fileDir = Context.GetSavePdfDir();
            Java.IO.File file = new Java.IO.File(fileDir, fileName);

            // A file already saved for this URI is returned without a network request.
            if (file.Exists())
            {
                return file.Path;
            }

            return await Task.Run(async () =>
            {
                // A partial download sits under the _temp name, so the existence check above never
                // sees an incomplete file.
                string tempFilePath = fileDir.Path + "/" + fileName + "_temp";
                HttpResponse response = await HttpClient.DownloadStreamAsync(pdfUri, null, token);

                using (Stream read = await response.ReadAsStreamAsync())
                {
                    using (FileStream stream = File.Open(tempFilePath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        int progress;
                        // Uses the stream's Length when the response carries no content length.
                        long contentLength = response.ContentLength ?? read.Length;
                        double totalLength = 0;

                        int readLength;
                        while ((readLength = await read.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                        {
                            await stream.WriteAsync(buffer, 0, readLength, token);
                            totalLength += readLength;
                            // Example: after 8192 bytes of a 32768-byte file, 8192 / 32768 * 100
                            // gives 25.
                            progress = (int)(totalLength / contentLength * 100);
                            if (_downloadProgress != progress)
                            {
                                _downloadProgress = progress;
                                Element.SendProgress(progress);
                            }
                        }
                    }

                    // System.IO.File.Move throws if the final file already exists; that exception
                    // reaches LoadPdfAsync and is reported as Error.
                    File.Move(tempFilePath, file.Path);
                }

                return file.Path;
            });
        }

        private string GenernalFileName(Uri uri)
        {
            // The same URI string always maps to the same cached file name.
            return $"{uri.ToString().Md5().Hex()}.pdf";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops an in-flight download so it no longer writes to the file or reports to the
                // element.
                _downloadingTokenSource?.Cancel();
            }

            base.Dispose(disposing);
        }
    }
}
