/*
 * Renders text as a QR code of the requested pixel size with ZXing and returns it as PNG-encoded
 * bytes.
 */
using System.IO;
using Android.Graphics;
using LanvoBex.Mobile.Core.Services;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;

namespace LanvoBex.Mobile.Droid.Services
{
    public class QrCodeGenerator : IQrCodeGenerator
    {
        public byte[] Generate(string content, int width, int height)
        {
            // Margin 0 drops the surrounding quiet zone, so the code fills the whole width by
            // height.
            BarcodeWriter barcodeWriter = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                }
            };

            using var stream = new MemoryStream();
            // Write returns an Android Bitmap. PNG is lossless, so the quality argument 100 does
            // not change the output.
            barcodeWriter.Write(content).Compress(Bitmap.CompressFormat.Png, 100, stream);
            return stream.ToArray();
        }
    }
}
