// Stand-in for ZXing.Net.Mobile.Forms: the "camera" of the scanner page and view. There is no camera, so
// a scan asks for the code text through Xamarin.Forms' page API on Application.Current.MainPage (the
// stand-in host shows the prompt and takes the answer) and returns it as a ZXing result.
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    internal static class ScanPrompt
    {
        /// <summary>Null when there is no page to ask on or the prompt is cancelled.</summary>
        public static async Task<Result> AskAsync(MobileBarcodeScanningOptions options, string topText, string bottomText)
        {
            var page = Application.Current?.MainPage;
            if (page == null)
                return null;
            if (!string.IsNullOrEmpty(topText) || !string.IsNullOrEmpty(bottomText))
                Console.WriteLine($"[scanner] {topText} {bottomText}".TrimEnd());
            var text = await page.DisplayPromptAsync("Scan", "Scan: type the code");
            if (text == null)
                return null;
            var format = options?.PossibleFormats?.FirstOrDefault() ?? BarcodeFormat.QR_CODE;
            return new Result(text, Encoding.UTF8.GetBytes(text), Array.Empty<ResultPoint>(), format);
        }
    }
}
