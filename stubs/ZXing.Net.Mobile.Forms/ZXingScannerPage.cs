// Stand-in for ZXing.Net.Mobile.Forms: the full-screen scanner page. Each time it appears while
// analysing, it asks for one code (see ScanPrompt) and reports it through OnScanResult.
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerPage : ContentPage
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public ZXingScannerPage(MobileBarcodeScanningOptions options = null)
        {
            Options = options ?? new MobileBarcodeScanningOptions();
        }

        public MobileBarcodeScanningOptions Options { get; }

        public string DefaultOverlayTopText { get; set; }

        public string DefaultOverlayBottomText { get; set; }

        public bool IsScanning { get; set; } = true;

        public bool IsAnalyzing { get; set; } = true;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!IsScanning || !IsAnalyzing)
                return;
            var result = await ScanPrompt.AskAsync(Options, DefaultOverlayTopText, DefaultOverlayBottomText);
            if (result != null && IsAnalyzing)
                OnScanResult?.Invoke(result);
        }
    }
}
