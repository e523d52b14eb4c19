using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.Pdf
{
    public class LoadResultArgs : EventArgs
    {
        public LoadResultArgs(LoadResultStatus status, string message = null)
        {
            Status = status;
            Message = message;
        }

        public LoadResultStatus Status { get; }

        public string Message { get; }
    }

    /// <summary>
    /// Shows the PDF document at PdfUri in the web view and reports its progress and when it is loaded.
    /// </summary>
    public class PDFViewer : ContentView
    {
        public static readonly BindableProperty PdfUriProperty =
            BindableProperty.Create(nameof(PdfUri), typeof(Uri), typeof(PDFViewer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PDFViewer)bindable).Load((Uri)newValue));

        private readonly WebView _webView;

        public event EventHandler<LoadResultArgs> PdfLoaded;

        /// <summary>
        /// Load progress from 0 to 100: 0 when loading starts, 100 when it has ended.
        /// </summary>
        public event EventHandler<int> LoadProgressChanged;

        public PDFViewer()
        {
            _webView = new WebView { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
            _webView.Navigating += (sender, args) => LoadProgressChanged?.Invoke(this, 0);
            _webView.Navigated += (sender, args) => LoadProgressChanged?.Invoke(this, 100);
            _webView.Navigated += (sender, args) =>
                PdfLoaded?.Invoke(this, new LoadResultArgs(args.Result == WebNavigationResult.Success ? LoadResultStatus.Success : LoadResultStatus.Error, args.Url));
            Content = _webView;
        }

        public Uri PdfUri
        {
            get => (Uri)GetValue(PdfUriProperty);
            set => SetValue(PdfUriProperty, value);
        }

        /// <summary>
        /// Lets platform code report the loading: started (progress 0), progress, and the result.
        /// </summary>
        public void SendLoadStarted() => LoadProgressChanged?.Invoke(this, 0);

        public void SendProgress(int progress) => LoadProgressChanged?.Invoke(this, progress);

        public void SendPdfLoaded(LoadResultStatus status) => PdfLoaded?.Invoke(this, new LoadResultArgs(status));

        private void Load(Uri uri)
        {
            if (uri == null) return;
            _webView.Source = new UrlWebViewSource { Url = uri.ToString() };
        }
    }
}
