// Stand-in for ZXing.Net.Mobile.Forms: the scanner view. When the page holding it appears while it is
// scanning and analysing, it asks for one code (see ScanPrompt) and reports it through OnScanResult.
using System;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);

        public static readonly BindableProperty IsTorchOnProperty =
            BindableProperty.Create(nameof(IsTorchOn), typeof(bool), typeof(ZXingScannerView), false,
                propertyChanged: (_, _, value) => Console.WriteLine($"[scanner] torch {((bool)value ? "on" : "off")}"));

        public static readonly BindableProperty OptionsProperty =
            BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView),
                defaultValueCreator: _ => new MobileBarcodeScanningOptions());

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        public bool IsAnalyzing
        {
            get => (bool)GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        public bool IsTorchOn
        {
            get => (bool)GetValue(IsTorchOnProperty);
            set => SetValue(IsTorchOnProperty, value);
        }

        public MobileBarcodeScanningOptions Options
        {
            get => (MobileBarcodeScanningOptions)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        private Application _application;
        private bool _asking;

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (_application != null)
                _application.PageAppearing -= OnPageAppearing;
            _application = Parent != null ? Application.Current : null;
            if (_application != null)
                _application.PageAppearing += OnPageAppearing;
        }

        private async void OnPageAppearing(object sender, Page page)
        {
            if (_asking || !IsScanning || !IsAnalyzing || !IsWithin(page))
                return;
            _asking = true;
            try
            {
                var result = await ScanPrompt.AskAsync(Options, null, null);
                if (result != null && IsScanning && IsAnalyzing)
                    OnScanResult?.Invoke(result);
            }
            finally
            {
                _asking = false;
            }
        }

        private bool IsWithin(Page page)
        {
            for (Element element = this; element != null; element = element.Parent)
                if (element == page)
                    return true;
            return false;
        }
    }
}
