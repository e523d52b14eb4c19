// Stand-in for more of Android.Graphics, done with Skia as on Android: Matrix (a 3x3 transform), Rect and RectF,
// and what the camera code does with pictures: a picture transformed into a new one, copied, recycled, compressed
// in the background, decoded from bytes with a sample size, and drawn onto another picture through a matrix.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(RectF r) : this(r.Left, r.Top, r.Right, r.Bottom)
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public float Width() => Right - Left;

        public float Height() => Bottom - Top;

        internal SKRect ToSk() => new SKRect(Left, Top, Right, Bottom);
    }

    public class Matrix : Java.Lang.Object
    {
        public enum ScaleToFit
        {
            Fill = 0,
            Start = 1,
            Center = 2,
            End = 3
        }

        internal SKMatrix Native { get; private set; } = SKMatrix.Identity;

        public void Reset() => Native = SKMatrix.Identity;

        public bool PreRotate(float degrees)
        {
            Native = Native.PreConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }

        public bool PostRotate(float degrees)
        {
            Native = Native.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }

        public bool PostRotate(float degrees, float px, float py)
        {
            Native = Native.PostConcat(SKMatrix.CreateRotationDegrees(degrees, px, py));
            return true;
        }

        public bool PreScale(float sx, float sy)
        {
            Native = Native.PreConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }

        public bool PreScale(float sx, float sy, float px, float py)
        {
            Native = Native.PreConcat(SKMatrix.CreateScale(sx, sy, px, py));
            return true;
        }

        public bool PostScale(float sx, float sy)
        {
            Native = Native.PostConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }

        public bool PostTranslate(float dx, float dy)
        {
            Native = Native.PostConcat(SKMatrix.CreateTranslation(dx, dy));
            return true;
        }

        public bool PostConcat(Matrix other)
        {
            Native = Native.PostConcat(other.Native);
            return true;
        }

        /// <summary>The transform that maps src onto dst (Fill: stretched to it in each direction).</summary>
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf)
        {
            if (src.Width() <= 0 || src.Height() <= 0)
            {
                Native = SKMatrix.Identity;
                return false;
            }
            var sx = dst.Width() / src.Width();
            var sy = dst.Height() / src.Height();
            if (stf != ScaleToFit.Fill) sx = sy = Math.Min(sx, sy);
            var dx = dst.Left - src.Left * sx;
            var dy = dst.Top - src.Top * sy;
            if (stf == ScaleToFit.Center)
            {
                dx += (dst.Width() - src.Width() * sx) / 2;
                dy += (dst.Height() - src.Height() * sy) / 2;
            }
            else if (stf == ScaleToFit.End)
            {
                dx += dst.Width() - src.Width() * sx;
                dy += dst.Height() - src.Height() * sy;
            }
            Native = new SKMatrix(sx, 0, dx, 0, sy, dy, 0, 0, 1);
            return true;
        }

        public bool MapRect(RectF rect)
        {
            var mapped = Native.MapRect(rect.ToSk());
            rect.Left = mapped.Left;
            rect.Top = mapped.Top;
            rect.Right = mapped.Right;
            rect.Bottom = mapped.Bottom;
            return true;
        }
    }

    public sealed partial class Bitmap
    {
        public bool IsRecycled { get; private set; }

        public bool IsMutable => true;

        public Config GetConfig() => Native.ColorType == SKColorType.Rgb565 ? Config.Rgb565 : Config.Argb8888;

        public static Bitmap CreateBitmap(int width, int height, Config config) => CreateBitmap(width, height, config, true);

        /// <summary>The part (x, y, width, height) of the source, transformed by the matrix, as a new picture of the
        /// transformed part's size.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var matrix = m?.Native ?? SKMatrix.Identity;
            var bounds = matrix.MapRect(SKRect.Create(0, 0, width, height));
            var result = new SKBitmap(Math.Max(1, (int)Math.Round(bounds.Width)), Math.Max(1, (int)Math.Round(bounds.Height)), SKColorType.Rgba8888, SKAlphaType.Premul);
            using (var canvas = new SKCanvas(result))
            using (var paint = new SKPaint { IsAntialias = filter })
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(matrix);
                canvas.DrawBitmap(source.Native, SKRect.Create(x, y, width, height), SKRect.Create(0, 0, width, height), paint);
            }
            return new Bitmap(result);
        }

        public Bitmap Copy(Config config, bool isMutable)
        {
            var copy = Native.Copy(config?.ColorType ?? Native.ColorType) ?? Native.Copy();
            return copy == null ? null : new Bitmap(copy);
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));

        /// <summary>Lets go of the picture's pixels.</summary>
        public void Recycle() => IsRecycled = true;

        internal static Bitmap FromSk(SKBitmap bitmap) => bitmap == null ? null : new Bitmap(bitmap);
    }

    public static partial class BitmapFactory
    {
        public sealed partial class Options
        {
            /// <summary>Decode at 1/n of the size (1 = full size).</summary>
            public int InSampleSize { get; set; } = 1;

            public bool InMutable { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            using (var codec = SKCodec.Create(new MemoryStream(data, offset, length)))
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
            var bitmap = SKBitmap.Decode(new MemoryStream(data, offset, length));
            var sample = Math.Max(1, opts?.InSampleSize ?? 1);
            if (bitmap != null && sample > 1)
            {
                var scaled = bitmap.Resize(new SKImageInfo(Math.Max(1, bitmap.Width / sample), Math.Max(1, bitmap.Height / sample)), new SKSamplingOptions(SKFilterMode.Linear));
                bitmap.Dispose();
                bitmap = scaled;
            }
            return Bitmap.FromSk(bitmap);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) =>
            Task.Run(() => DecodeByteArray(data, offset, length, opts));
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32
    }

    public partial class Paint
    {
        /// <summary>The paint's flags: anti-aliasing and fake bold text are drawn as they say.</summary>
        public PaintFlags Flags
        {
            get => (Native.IsAntialias ? PaintFlags.AntiAlias : 0) | (Font.Embolden ? PaintFlags.FakeBoldText : 0) | _otherFlags;
            set
            {
                Native.IsAntialias = value.HasFlag(PaintFlags.AntiAlias);
                Font.Embolden = value.HasFlag(PaintFlags.FakeBoldText);
                _otherFlags = value & ~(PaintFlags.AntiAlias | PaintFlags.FakeBoldText);
            }
        }

        private PaintFlags _otherFlags;
    }

    public partial class Canvas
    {
        /// <summary>Draws the picture through the matrix.</summary>
        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
            _canvas.Save();
            _canvas.Concat(matrix?.Native ?? SKMatrix.Identity);
            _canvas.DrawBitmap(bitmap.Native, 0, 0, paint?.Native);
            _canvas.Restore();
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) => _canvas.DrawBitmap(bitmap.Native, left, top, paint?.Native);

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => _canvas.DrawRoundRect(rect.ToSk(), rx, ry, paint.Native);

        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) =>
            _canvas.DrawRoundRect(new SKRect(left, top, right, bottom), rx, ry, paint.Native);

        public void Rotate(float degrees) => _canvas.RotateDegrees(degrees);

        public void Rotate(float degrees, float px, float py) => _canvas.RotateDegrees(degrees, px, py);

        public void Translate(float dx, float dy) => _canvas.Translate(dx, dy);

        public void Scale(float sx, float sy) => _canvas.Scale(sx, sy);
    }
}
