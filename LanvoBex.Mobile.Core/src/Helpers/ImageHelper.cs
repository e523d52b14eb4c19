/*
 * Image utilities built on SkiaSharp: stamping a watermark and optional footer text onto a photo
 * file and rewriting it as a size-dependent JPEG, drawing an amount onto a packaged reward
 * picture, and outlining recognised product boxes on a local or downloaded photo. The watermark
 * path reads the file and fixes its orientation with AutoOrient. It then draws the overlay,
 * through the platform service on Android or on a canvas elsewhere, wrapping footer lines with
 * ConvertFillStrings, and encodes the result back over the same path. The watermark and reward
 * drawing share one lazily chosen typeface, and the box drawing shares one lazily created
 * HttpClient.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// Size threshold in bytes (512,000) above which AddWatermark lowers the JPEG quality;
        /// files at or below it are re-encoded at quality 100.
        /// </summary>
        const double TargetSize = 1024.0 * 500.0;

        #region TypeFace
        /// <summary>
        /// The Lazy caches the Task, so the factory runs once and every later await of Value gets
        /// the same face. It runs on first access, after the static initializers, so _cacheTypeFace
        /// below already exists (as null) by then. It checks the weak cache first, then looks up a
        /// platform-specific family by exact, case-sensitive name, and falls back to
        /// SKTypeface.Default.
        /// </summary>
        private static Lazy<Task<SKTypeface>> _waterTypeFace = new Lazy<Task<SKTypeface>>(async () =>
        {
            SKTypeface typeface = null;
            if (_cacheTypeFace == null || !_cacheTypeFace.TryGetTarget(out typeface))
            {
                typeface = null;
                if (Device.RuntimePlatform == "iOS")
                {
                    var list = SKFontManager.Default.FontFamilies;
                    var possibleFont = list.FirstOrDefault((font) => string.Equals("PingFang SC", font));
                    // FirstOrDefault yields null when the family is absent, which leaves typeface
                    // null for the fallback below.
                    if (!string.IsNullOrEmpty(possibleFont))
                        typeface = SKFontManager.Default.MatchFamily(possibleFont, SKFontStyle.Normal);
                }
                if (Device.RuntimePlatform == "Android")
                {
                    var list = SKFontManager.Default.FontFamilies;
                    var possibleFont = list.FirstOrDefault((font) => string.Equals("arial", font));
                    if (!string.IsNullOrEmpty(possibleFont))
                        typeface = SKFontManager.Default.MatchFamily(possibleFont, SKFontStyle.Normal);
                }
                if (typeface == null)
                    typeface = SKTypeface.Default;
                // Creates the weak reference on first use, otherwise retargets the existing one.
                if (_cacheTypeFace == null)
                    _cacheTypeFace = new WeakReference<SKTypeface>(typeface);
                else
                    _cacheTypeFace.SetTarget(typeface);
            }
            return typeface;
        });
        /// <summary>
        /// Weak handle to the chosen typeface; on its own it does not keep the face alive.
        /// </summary>
        static WeakReference<SKTypeface> _cacheTypeFace;
        #endregion TypeFace

        #region 图片水印
        /// <summary>
        /// 生成压缩水印图
        /// </summary>
        /// <param name="additionalInfo">附加一行或多行信息，用于在图片的下方添加显示</param>
        public static Task<bool> AddWatermark(string path, params string[] additionalInfo)
        {
            // Runs on the thread pool. Returns true once the file is overwritten, and false if any
            // step throws, after passing the exception to Track. A throw before WriteAllBytes
            // leaves the file as it was.
            return Task.Run(async () =>
            {
                try
                {
                    var quality = 100;
                    //JPEGs tend to save in as a portrait mode since it doesn't have a built in orientation
                    //whereas PNGs do have that, so we need to check if it's a jpeg and figure out the correct orientation
                    SKEncodedOrigin origin;
                    var imgSize = new System.IO.FileInfo(path);
                    if (imgSize.Length > TargetSize)
                    {
                        // Quality falls as the file grows: e^((45 - size/TargetSize)/10),
                        // truncated to int. A 1,024,000-byte file (ratio 2) gives e^4.3 ≈ 73.7, so
                        // 73. A ratio just over 1 gives about 81. The value reaches 1 at ratio 45
                        // and truncates to 0 beyond it.
                        quality = (int)Math.Pow(Math.E, (45 - imgSize.Length / TargetSize) / 10);
                    }
                    using (var stream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(path)))
                    {
                        // A second decoder is opened on the path only to read the encoded origin;
                        // the pixels come from the in-memory copy.
                        using (var sKCodec = SKCodec.Create(path))
                        {
                            origin = sKCodec.EncodedOrigin;
                        }

                        // AutoOrient may dispose the decoded bitmap and return a new one; this
                        // using block owns whichever comes back.
                        using (var bitmap = AutoOrient(SKBitmap.Decode(stream), origin))
                        {
                            //创建水印
                            SKBitmap waterBmp;
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                // On Android the platform service renders the overlay at the
                                // photo's size and returns image data, which is decoded here.
                                var res = await DependencyService.Get<IPlatformService>().WaterMarkerAsync(bitmap.Width, bitmap.Height, additionalInfo);
                                waterBmp = SKBitmap.Decode(res);
                            }
                            else
                            {
                                // Elsewhere the overlay is drawn on a transparent bitmap of the
                                // same size, with every measure scaled from the photo's width. For
                                // a 1000-pixel width: left margins 66.7 and 45.5, top 28.6,
                                // spacing 11.1, small text 25 and time text 76.9.
                                waterBmp = new SKBitmap(bitmap.Width, bitmap.Height, SKColorType.Rgba8888, SKAlphaType.Premul);
                                using (var canvas = new SKCanvas(waterBmp))
                                {
                                    //水印区域宽度
                                    var totalWidth = bitmap.Width; //总宽度
                                    var baseX = totalWidth / 15.0f; //左边距
                                    var baseX1 = totalWidth / 22.0f; //左边距
                                    var baseY = totalWidth / 35.0f; //上边距
                                    var spacing = baseX / 6.0f; //行距
                                    var size1 = totalWidth / 40.0f; //第一行字体大小
                                    var size2 = totalWidth / 13.0f; //第二行字体大小
                                    var size3 = size1; //第三行字体大小

                                    var paint = new SKPaint
                                    {
                                        Color = Color.White.ToSKColor(),
                                        TextSize = size1,
                                    };
                                    // The rectangle is narrow: 90% of the gap between the two left
                                    // margins, 19.1 pixels at width 1000. It is as tall as the
                                    // three text rows plus two spacings (149.1 pixels), so it
                                    // forms a bar left of the text. It is drawn before the
                                    // typeface is set and is filled in white.
                                    var width = (baseX - baseX1) * 0.9f;
                                    //水印区域
                                    canvas.DrawRect(baseX1, baseY, width, size1 + spacing + size2 + size3 + spacing, paint);

                                    // The same paint is resized for each row and disposed when the
                                    // text drawing ends.
                                    using (paint)
                                    {
                                        paint.Typeface = await _waterTypeFace.Value;
                                        paint.TextSize = size2;
                                        var timeText = DateTime.Now.ToString("HH:mm");
                                        // Time row: its baseline lies below the top row by spacing
                                        // plus its own size, at 141.6 for width 1000.
                                        canvas.DrawText(timeText, baseX, baseY + size1 + spacing + size2, paint);

                                        paint.TextSize = size3;

                                        // Fixed top row, with its baseline at the top margin plus
                                        // the small size (53.6 at width 1000).
                                        canvas.DrawText("示例企业", baseX, baseY + size1, paint);

                                        var dateText = DateTime.Today.ToString("yyyy.MM.dd");
                                        // DayOfWeek counts from Sunday as 0, matching the index
                                        // order of AbbreviatedDayNames.
                                        var weekdayText = new System.Globalization.CultureInfo("zh-CN").DateTimeFormat.AbbreviatedDayNames[(int)DateTime.Today.DayOfWeek];
                                        // The date row sits one small size plus one spacing under
                                        // the time row, at 177.7 for width 1000.
                                        canvas.DrawText($"{dateText} {weekdayText}", baseX, baseY + size1 + spacing + size2 + size3 + spacing, paint);

                                        if (additionalInfo?.Length > 0)
                                        {
                                            // Footer lines may span the width minus the left
                                            // margin on both sides.
                                            var maxWidth = bitmap.Width - (baseX1 * 2);
                                            var textList = new List<Tuple<string, bool>>();
                                            foreach (var text in additionalInfo)
                                            {
                                                // Null or empty entries are skipped. Each other
                                                // entry is wrapped on its own, so its first piece
                                                // carries the first-line flag.
                                                if (!String.IsNullOrEmpty(text))
                                                    textList.AddRange(ConvertFillStrings(paint, maxWidth, text));
                                            }
                                            var perLineY = spacing + paint.TextSize;
                                            // Band height is one step per line plus a spacing
                                            // above and below. With 2 lines at width 1000, each
                                            // step is 36.1 and the band is 94.4 tall, starting
                                            // that far above the bottom edge.
                                            var addtionalHeight = perLineY * textList.Count + spacing * 2;
                                            var startX = bitmap.Height - addtionalHeight;
                                            #region Black Background
                                            var bgpaint = new SKPaint
                                            {
                                                Color = Color.FromRgba(24, 24, 24, 0.2).ToSKColor(),
                                            };
                                            // A translucent dark band across the full width sits
                                            // behind the footer text.
                                            canvas.DrawRect(0, startX, totalWidth, addtionalHeight, bgpaint);
                                            bgpaint.Dispose();
                                            #endregion
                                            var startY = startX + perLineY;
                                            foreach (var text in textList)
                                            {
                                                // The first piece of each entry is right-aligned
                                                // against the right margin; continuation pieces
                                                // start at the left margin.
                                                canvas.DrawText(text.Item1, text.Item2 ? (maxWidth - paint.MeasureText(text.Item1)) + baseX1 : baseX1, startY, paint);
                                                startY += perLineY;
                                            }
                                        }
                                    }
                                }
                            }

                            //压缩一下水印图
                            using (var mem = new System.IO.MemoryStream())
                            using (var mStream = new SKManagedWStream(mem))
                            {
                                // The overlay makes a round trip through PNG encode and decode
                                // before compositing, and the first bitmap is disposed and
                                // replaced.
                                SKPixmap.Encode(mStream, waterBmp, SKEncodedImageFormat.Png, 50);
                                var res = SKBitmap.Decode(mem.ToArray());
                                waterBmp.Dispose();
                                waterBmp = res;
                            }

                            using (var canvas = new SKCanvas(bitmap))
                            {
                                //叠加水印
                                SKPaint skPaint = new SKPaint
                                {
                                    BlendMode = SKBlendMode.SrcOver
                                };
                                // The overlay is composited with SrcOver inside a saved layer, so
                                // the photo shows through its transparent areas.
                                var restore = canvas.SaveLayer();
                                canvas.DrawBitmap(waterBmp, 0, 0, skPaint);
                                canvas.RestoreToCount(restore);

                                waterBmp.Dispose();
                                skPaint.Dispose();

                                //resize source image to save reducing 
                                using (var mem = new System.IO.MemoryStream())
                                using (var mStream = new SKManagedWStream(mem))
                                {
                                    // Encodes the oriented, stamped photo as JPEG at the quality
                                    // computed from the original file size, then overwrites the
                                    // source path.
                                    SKPixmap.Encode(mStream, bitmap, SKEncodedImageFormat.Jpeg, quality);
                                    var bmps = mem.ToArray();

                                    System.IO.File.WriteAllBytes(path, bmps);
                                    bitmap.Dispose();
                                    GC.Collect();
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Track();
                    return false;
                }

            });
        }

        /// <summary>
        /// 映射按行显示的文本列表
        /// </summary>
        /// <param name="paint"></param>
        /// <param name="contentWidth"></param>
        /// <param name="origional"></param>
        /// <returns>(显示文本, 是否首行)</returns>
        public static Tuple<string, bool>[] ConvertFillStrings(SKPaint paint, float contentWidth, string origional)
        {
            // Null gives an empty array. An empty string gives one too, since the loop below never
            // runs.
            if (origional == null)
                return Array.Empty<Tuple<string, bool>>();

            var result = new List<Tuple<string, bool>>();
            var builder = new System.Text.StringBuilder();
            string text = origional;
            // Wraps greedily by measured width, one character at a time. Example with 30-pixel
            // characters and width 100: "ABCD" measures 120, so "ABC" is emitted flagged true, and
            // "DE" follows flagged false.
            for (int i = 0; i < text.Length; i++)
            {
                builder.Append(text.Substring(i, 1));
                //判断builder中的文本宽度是否大于内容区域的宽度，如果大于就换行
                if (paint.MeasureText(builder.ToString()) > contentWidth && builder.Length > 1)
                {
                    // Reached only when the buffer holds more than one character, so a single
                    // character wider than contentWidth stays on a line of its own and the scan
                    // still advances. The character that overflowed is pushed back for the next
                    // line.
                    builder.Remove(builder.Length - 1, 1);
                    result.Add(new Tuple<string, bool>(builder.ToString(), result.Count == 0));
                    // Drops the emitted characters from text and restarts at its start; i = -1
                    // becomes 0 after the loop increment.
                    text = text.Substring(builder.Length);
                    builder.Clear();
                    i = -1;
                }
            }
            if (builder.Length > 0)
            {
                // The leftover tail becomes the last line, flagged first only if no break
                // happened.
                result.Add(new Tuple<string, bool>(builder.ToString(), result.Count == 0));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Maps null, empty or whitespace-only paths to an empty string and returns any other path
        /// unchanged.
        /// </summary>
        public static string GetRemotePath(this string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return string.Empty;
            else
                return path;
        }

        /// <summary>
        /// Redraws the bitmap upright for three encoded origins; every other origin, mirrored ones
        /// included, returns the input as it is. When it rotates, the input is disposed and a new
        /// bitmap is returned, so callers must use only the result.
        /// </summary>
        static SKBitmap AutoOrient(SKBitmap bitmap, SKEncodedOrigin origin)
        {
            SKBitmap rotated;
            switch (origin)
            {
                case SKEncodedOrigin.BottomRight:
                    rotated = new SKBitmap(bitmap.Width, bitmap.Height, bitmap.ColorType, bitmap.AlphaType);
                    using (var surface = new SKCanvas(rotated))
                    {
                        // Translating to (W, H) and then rotating 180° maps each pixel (x, y) to
                        // (W - x, H - y), so the size stays the same.
                        surface.Translate(bitmap.Width, bitmap.Height);
                        surface.RotateDegrees(180);
                        surface.DrawBitmap(bitmap, 0, 0);
                        bitmap.Dispose();
                    }
                    return rotated;

                case SKEncodedOrigin.RightTop:
                    // Width and height swap. Translating by H and then rotating 90° maps (x, y) to
                    // (H - y, x), so a 400×300 bitmap becomes 300×400. This bitmap and the one
                    // below use the default color type, not the source's.
                    rotated = new SKBitmap(bitmap.Height, bitmap.Width);
                    using (var surface = new SKCanvas(rotated))
                    {
                        surface.Translate(bitmap.Height, 0);
                        surface.RotateDegrees(90);
                        surface.DrawBitmap(bitmap, 0, 0);
                    }
                    bitmap.Dispose();
                    return rotated;

                case SKEncodedOrigin.LeftBottom:
                    rotated = new SKBitmap(bitmap.Height, bitmap.Width);
                    using (var surface = new SKCanvas(rotated))
                    {
                        // Rotating 270° after translating down by W maps (x, y) to (y, W - x).
                        surface.Translate(0, bitmap.Width);
                        surface.RotateDegrees(270);
                        surface.DrawBitmap(bitmap, 0, 0);
                    }
                    bitmap.Dispose();
                    return rotated;

                default:
                    return bitmap;
            }
        }
        #endregion 图片水印

        #region  合伙人收款红包图片
        /// <summary>
        /// When the awaited amount is null or empty, the packaged image name is returned and
        /// converted to an image source. Otherwise the amount and info text are drawn onto the
        /// reward picture on the thread pool.
        /// </summary>
        public static async Task<ImageSource> GetReceviableRewardImageAsync(Func<Task<(string cash, string info)>> cashTask)
        {
            (string cash, string info) cashStr = await cashTask?.Invoke();

            if (string.IsNullOrEmpty(cashStr.cash))
                return "IMAGE_RECEVIE_CASH_REWARD";

            return await Task.Run<ImageSource>(async () =>
            {
                return await GetReceivableRewardImageAsync(cashStr.cash, cashStr.info);
            });
        }

        static async Task<ImageSource> GetReceivableRewardImageAsync(string text, string infoText)
        {
            // Draws directly on the decoded packaged picture, then encodes it as PNG.
            using var stream = await FileSystem.OpenAppPackageFileAsync("RECEVIE_CASH_REWARD.png");
            var original = SKBitmap.Decode(stream);
            using (original)
            {
                var canvas = new SKCanvas(original);
                var paint = new SKPaint
                {
                    Color = Color.Red.ToSKColor(),
                    TextSize = original.Height * 0.15f,
                    TextEncoding = SKTextEncoding.Utf8,
                    IsAntialias = true,
                    FakeBoldText = true,
                };
                paint.Typeface = await _waterTypeFace.Value;
                var width = paint.MeasureText(text);
                // The text is centred horizontally, clamped to 0 when wider than the picture. The
                // amount's baseline is 32% of the height plus its text size: at height 1000 the
                // size is 150 and the baseline 470.
                var startX = Math.Max(0, (original.Width - width) / 2);
                var startY = (0.32f * original.Height) + paint.TextSize;
                canvas.DrawText(text, startX, startY, paint);
                if (!string.IsNullOrEmpty(infoText))
                {
                    paint.TextSize = original.Height * 0.05f;
                    paint.Color = Color.FromHex("#e16b40").ToSKColor();
                    // The info line is 5% of the height tall and sits 2% of the height plus its
                    // own size below the amount: size 50 and baseline 540 at height 1000.
                    startY += (0.02f * original.Height + paint.TextSize);
                    width = paint.MeasureText(infoText);
                    startX = Math.Max(0, (original.Width - width) / 2);
                    canvas.DrawText(infoText, startX, startY, paint);
                }
                canvas.Flush();
                var image = SKImage.FromBitmap(original);
                var data = image.Encode(SKEncodedImageFormat.Png, 100);
                original.Dispose();
                // Each time the source opens its stream, it gets a fresh read stream over the same
                // encoded data.
                return ImageSource.FromStream(() => { return data.AsStream(); });
            }
        }
        #endregion

        #region 识别结果标框
        /// <summary>
        /// One HttpClient, created on the first download and reused by every later call.
        /// </summary>
        private static readonly Lazy<System.Net.Http.HttpClient> _imageClient = new Lazy<System.Net.Http.HttpClient>(() => new System.Net.Http.HttpClient());

        /// <summary>
        /// Draws the box of every recognised product (X1,Y1 to X2,Y2, in image pixels) on the photo
        /// at url, a local file or a web address.
        /// </summary>
        public static Task<ImageSource> GetDrawRectImageAsync(string url, List<LanvoBex.Mobile.Data.Models.Activities.ActivityCheckAiResultProductDto> products)
        {
            return Task.Run<ImageSource>(async () =>
            {
                // A path that exists as a file is read from disk; anything else is fetched as a
                // web address.
                var bytes = System.IO.File.Exists(url)
                    ? await System.IO.File.ReadAllBytesAsync(url)
                    : await _imageClient.Value.GetByteArrayAsync(url);
                using var bitmap = SKBitmap.Decode(bytes);
                // The stroke scales with width and is never under 2 pixels, so a 4000-pixel-wide
                // image gets 20.
                using (var canvas = new SKCanvas(bitmap))
                using (var paint = new SKPaint
                {
                    Style = SKPaintStyle.Stroke,
                    StrokeWidth = Math.Max(2, bitmap.Width / 200f),
                    Color = Color.Red.ToSKColor(),
                    IsAntialias = true,
                })
                {
                    // With null products no boxes are drawn, but the photo is still re-encoded.
                    foreach (var product in products ?? new List<LanvoBex.Mobile.Data.Models.Activities.ActivityCheckAiResultProductDto>())
                    {
                        // Each product's corners (X1, Y1) and (X2, Y2) become the box origin and
                        // its size.
                        canvas.DrawRect(SKRect.Create(product.X1, product.Y1, product.X2 - product.X1, product.Y2 - product.Y1), paint);
                    }
                    canvas.Flush();
                }
                // Encoded as JPEG at quality 90; the image source reopens a stream over these
                // bytes each time it is read.
                var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 90);
                return ImageSource.FromStream(() => data.AsStream());
            });
        }
        #endregion
    }
}
