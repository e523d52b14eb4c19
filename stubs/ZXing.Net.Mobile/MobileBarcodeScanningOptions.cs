// Stand-in for ZXing.Net.Mobile: the scanning options a scanner view or page is given.
using System.Collections.Generic;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        /// <summary>The formats a scan may yield; the first one is the format a typed code is reported in.</summary>
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();

        public bool UseNativeScanning { get; set; }

        /// <summary>Milliseconds between two analysed frames.</summary>
        public int DelayBetweenAnalyzingFrames { get; set; } = 150;

        /// <summary>Milliseconds between two reported scans.</summary>
        public int DelayBetweenContinuousScans { get; set; } = 1000;
    }
}
