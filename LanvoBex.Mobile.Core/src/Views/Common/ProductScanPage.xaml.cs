/*
 * Shows a live camera scanner limited to one-dimensional barcode formats and passes the first
 * decoded result to a callback the caller assigns. The constructor starts scanning and subscribes
 * to the scanner's result event, and a flag drops every later result. The buttons toggle the
 * torch, or stop scanning and pop the page.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductScanPage : BasePage
    {
        /// <summary>
        /// If this is null when the first code is read, that result is lost and later ones are
        /// still ignored.
        /// </summary>
        public OnScanResult OnScanResult;
        /// <summary>
        /// 命中
        /// </summary>
        private bool _hit = false;

        public ProductScanPage()
        {
            InitializeComponent();
            BarcodeScannerView.IsScanning = true;
            BarcodeScannerView.IsAnalyzing = true;
            BarcodeScannerView.Options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.All_1D },
                UseNativeScanning = true,
                DelayBetweenAnalyzingFrames = 5,
                DelayBetweenContinuousScans = 5
            };
            BarcodeScannerView.OnScanResult += BarcodeScannerView_OnScanResult;
        }

        private void BarcodeScannerView_OnScanResult(Result result)
        {
            // _hit is never reset here, so each page instance reports at most one result.
            if (!_hit)
            {
                OnScanResult?.Invoke(result);
                _hit = true;
            }
        }

        private void OnTorchButtonClicked(object sender, EventArgs args)
        {
            BarcodeScannerView.IsTorchOn = !BarcodeScannerView.IsTorchOn;
        }

        private async void OnCloseButtonClicked(object sender, EventArgs args)
        {
            // Scanning is turned off before the page is popped, so no further frames are analyzed
            // during navigation.
            BarcodeScannerView.IsScanning = false;
            await NavigationHelper.PopPageAsync(true);
        }
    }
}
