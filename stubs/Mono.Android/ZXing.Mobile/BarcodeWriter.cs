// Stand-in for ZXing.Net.Mobile's Android part: ZXing.Mobile.BarcodeWriter, which writes a code (QR, bar code) as an
// Android bitmap: black modules on white, one pixel a module at the size the encoder gives (as the options ask).
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }

    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Color Foreground { get; set; } = Color.Black;

        public Color Background { get; set; } = Color.White;

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var bitmap = Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888, true);
            var pixels = bitmap.Native;
            var foreground = Foreground.ToSk();
            var background = Background.ToSk();
            for (var y = 0; y < matrix.Height; y++)
                for (var x = 0; x < matrix.Width; x++)
                    pixels.SetPixel(x, y, matrix[x, y] ? foreground : background);
            return bitmap;
        }
    }
}
