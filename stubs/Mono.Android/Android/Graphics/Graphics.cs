// Stand-in for Android.Graphics (Bitmap, BitmapFactory, Canvas, Paint, Color, PorterDuff, Path): pictures in memory and
// drawing on them, done with Skia as on Android.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public partial struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public byte A { get; set; }

        public static Color Black => new Color(0, 0, 0, 255);

        public static Color White => new Color(255, 255, 255, 255);

        public static Color Transparent => new Color(0, 0, 0, 0);

        internal SKColor ToSk() => new SKColor(R, G, B, A);

        /// <summary>The colour as Android's packed ARGB int.</summary>
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

        public static implicit operator int(Color color) => color.ToArgb();

        public static Color FromArgb(int argb) => new Color((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff);
    }

    public sealed class PorterDuff
    {
        public sealed class Mode : Java.Lang.Object
        {
            private Mode(SKBlendMode blend) => Blend = blend;

            internal SKBlendMode Blend { get; }

            public static Mode Clear { get; } = new Mode(SKBlendMode.Clear);

            public static Mode Src { get; } = new Mode(SKBlendMode.Src);

            public static Mode SrcOver { get; } = new Mode(SKBlendMode.SrcOver);
        }
    }

    public sealed partial class Bitmap : Java.Lang.Object
    {
        private Bitmap(SKBitmap bitmap)
        {
            Native = bitmap;
        }

        internal SKBitmap Native { get; }

        public int Width => Native.Width;

        public int Height => Native.Height;

        public static Bitmap CreateBitmap(int width, int height, Config config, bool hasAlpha) =>
            new Bitmap(new SKBitmap(new SKImageInfo(width, height, config.ColorType, hasAlpha ? SKAlphaType.Premul : SKAlphaType.Opaque)));

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using var image = SKImage.FromBitmap(Native);
            using var data = image.Encode(format.Format, quality);
            if (data == null) return false;
            data.SaveTo(stream);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Native.Dispose();
            base.Dispose(disposing);
        }

        public sealed class Config : Java.Lang.Object
        {
            private Config(SKColorType colorType) => ColorType = colorType;

            internal SKColorType ColorType { get; }

            public static Config Argb8888 { get; } = new Config(SKColorType.Rgba8888);

            public static Config Rgb565 { get; } = new Config(SKColorType.Rgb565);
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private CompressFormat(SKEncodedImageFormat format, string mimeType)
            {
                Format = format;
                MimeType = mimeType;
            }

            internal SKEncodedImageFormat Format { get; }

            internal string MimeType { get; }

            public static CompressFormat Png { get; } = new CompressFormat(SKEncodedImageFormat.Png, "image/png");

            public static CompressFormat Jpeg { get; } = new CompressFormat(SKEncodedImageFormat.Jpeg, "image/jpeg");

            public static CompressFormat Webp { get; } = new CompressFormat(SKEncodedImageFormat.Webp, "image/webp");
        }

        internal static Bitmap Decode(Stream stream)
        {
            var bitmap = SKBitmap.Decode(stream);
            return bitmap == null ? null : new Bitmap(bitmap);
        }
    }

    public static partial class BitmapFactory
    {
        public sealed partial class Options : Java.Lang.Object
        {
            /// <summary>Only read the picture's size and type (OutWidth, OutHeight, OutMimeType).</summary>
            public bool InJustDecodeBounds { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }

            public string OutMimeType { get; set; }
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts) => Task.Run(() => DecodeFile(pathName, opts));

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            using (var stream = File.OpenRead(pathName))
            using (var codec = SKCodec.Create(stream))
            {
                if (codec == null) return null;
                if (opts != null)
                {
                    opts.OutWidth = codec.Info.Width;
                    opts.OutHeight = codec.Info.Height;
                    opts.OutMimeType = "image/" + codec.EncodedFormat.ToString().ToLowerInvariant();
                    if (opts.InJustDecodeBounds) return null;
                }
            }
            using (var stream = File.OpenRead(pathName))
                return Bitmap.Decode(stream);
        }
    }

    public partial class Paint : Java.Lang.Object
    {
        private readonly SKPaint _paint = new SKPaint { IsAntialias = true };
        private readonly SKFont _font = new SKFont();

        public Color Color
        {
            get => new Color(_paint.Color.Red, _paint.Color.Green, _paint.Color.Blue, _paint.Color.Alpha);
            set => _paint.Color = value.ToSk();
        }

        /// <summary>The text size in pixels.</summary>
        public float TextSize
        {
            get => _font.Size;
            set => _font.Size = value;
        }

        public float MeasureText(string text) => _font.MeasureText(text ?? string.Empty);

        public bool AntiAlias
        {
            get => _paint.IsAntialias;
            set => _paint.IsAntialias = value;
        }

        public float StrokeWidth
        {
            get => _paint.StrokeWidth;
            set => _paint.StrokeWidth = value;
        }

        public Style GetStyle() => _paint.Style == SKPaintStyle.Stroke ? Style.Stroke : _paint.Style == SKPaintStyle.StrokeAndFill ? Style.FillAndStroke : Style.Fill;

        public void SetStyle(Style style) =>
            _paint.Style = style == Style.Stroke ? SKPaintStyle.Stroke : style == Style.FillAndStroke ? SKPaintStyle.StrokeAndFill : SKPaintStyle.Fill;

        /// <summary>Whether shapes are filled, outlined, or both.</summary>
        public sealed class Style : Java.Lang.Object
        {
            private Style()
            {
            }

            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();

            public static Style FillAndStroke { get; } = new Style();
        }

        internal SKPaint Native => _paint;

        internal SKFont Font => _font;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _paint.Dispose();
                _font.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public partial class Canvas : Java.Lang.Object
    {
        private readonly SKCanvas _canvas;

        public Canvas(Bitmap bitmap)
        {
            _canvas = new SKCanvas(bitmap.Native);
        }

        public void DrawColor(Color color, PorterDuff.Mode mode)
        {
            using var paint = new SKPaint { Color = color.ToSk(), BlendMode = mode.Blend };
            _canvas.DrawPaint(paint);
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint) => _canvas.DrawCircle(cx, cy, radius, paint.Native);

        public void DrawPath(Path path, Paint paint) => _canvas.DrawPath(path.Native, paint.Native);

        /// <summary>Saves the matrix and clip; Restore goes back to them.</summary>
        public int Save() => _canvas.Save();

        public void Restore() => _canvas.Restore();

        public void DrawRect(float left, float top, float right, float bottom, Paint paint) =>
            _canvas.DrawRect(SKRect.Create(left, top, right - left, bottom - top), paint.Native);

        /// <summary>Draws text with its baseline's left end at (x, y).</summary>
        public void DrawText(string text, float x, float y, Paint paint) =>
            _canvas.DrawText(text ?? string.Empty, x, y, SKTextAlign.Left, paint.Font, paint.Native);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _canvas.Flush();
                _canvas.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
