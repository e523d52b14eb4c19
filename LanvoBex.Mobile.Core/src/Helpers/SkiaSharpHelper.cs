/*
 * Renders progress-ring images and shrinks oversized image files with SkiaSharp. DrawRatioRing
 * draws one arc onto a fresh RGBA bitmap and returns it as PNG bytes. Its Color overload turns the
 * Xamarin.Forms colour into a hex string and hands off to the string overload, which does the
 * drawing. CompressImageAsync works on a file path: it scales wide images down to a maximum width,
 * keeps the aspect ratio, re-encodes in the format the file was read in and overwrites it. The
 * static Colors list is built once from GetColors when the type is initialized.
 */
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    class SkiaSharpHelper
    {
        private static readonly List<SKColor> Colors = GetColors();

		/// <summary>
		///  绘制环状进度条
		/// </summary>
		/// <param name="ratio">当前值</param>
		/// <param name="width">宽度</param>
		/// <param name="height">高度</param>
		/// <param name="strokeWidth">进度宽度</param>
		/// <param name="color">当前进度值颜色</param>
		/// <returns>Byte[]</returns>
		public static byte[] DrawRatioRing(decimal ratio, int width, int height, float strokeWidth, string color)
        {
            // Premultiplied RGBA at exactly the requested pixel size; the ring is drawn straight
            // into this bitmap and nothing rescales it afterwards.
            using (var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Premul))
            using (var canvas = new SKCanvas(bitmap))
            {
                // Inset by half the stroke on every side because a stroke is centred on its path:
                // with width 200 and strokeWidth 10 the oval spans 5 to 195, so the ring's outer
                // edge meets the bitmap border without clipping. A non-square bitmap gives an
                // elliptical ring.
                var rect = new SKRect(strokeWidth / 2, strokeWidth / 2, width - strokeWidth / 2, height - strokeWidth / 2);
                // Skia measures angles clockwise from the 3 o'clock direction, so -90 starts the
                // arc at 12 o'clock.
                var startAngle = -90f;
                // ratio is a percentage: 25 gives 360 * 25 / 100 = 90 degrees, a quarter ring
                // running clockwise from the top, and 100 gives a full circle.
                var sweepAngle = 360 * (float)ratio / 100;

                // color must be a hex string that SKColor.Parse accepts, such as the #AARRGGBB
                // form produced by the Color overload.
                using (var paint = new SKPaint
                {
                    Color = SKColor.Parse(color),
                    IsAntialias = true,
                    Style = SKPaintStyle.Stroke,
                    StrokeWidth = strokeWidth
                })
                {
                    // Src writes the paint colour, alpha included, over the destination pixels
                    // instead of blending with what is already there.
                    paint.BlendMode = SKBlendMode.Src;
                    // useCenter is false, so only the curved stroke is drawn, with no lines back
                    // to the centre.
                    canvas.DrawArc(rect, startAngle, sweepAngle, false, paint);

                }

                // The bitmap is wrapped as an image, encoded as PNG at quality 100 and returned as
                // a byte array.
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return data.ToArray();
                }
            }
        }

        /// <summary>
        ///  绘制环状进度条
        /// </summary>
        /// <param name="ratio">当前值</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="strokeWidth">进度宽度</param>
        /// <param name="color">当前进度值颜色</param>
        /// <returns>Byte[]</returns>
        public static byte[] DrawRatioRing(decimal ratio, int width, int height, float strokeWidth, Color color)
        {
            // Xamarin.Forms Color.ToHex gives a #AARRGGBB string, so the colour's alpha carries
            // through to the ring.
            return DrawRatioRing(ratio, width, height, strokeWidth, color.ToHex());
        }

        /// <summary>
        /// 获取颜色值列表
        /// </summary>
        private static List<SKColor> GetColors()
        {
            // Builds a new list on each call; positions in Colors follow exactly this sequence, so
            // reordering or inserting entries changes which colour a given index selects.
            return new List<SKColor>
            {
                SKColors.AliceBlue,
                SKColors.PaleGreen,
                SKColors.PaleGoldenrod,
                SKColors.Orchid,
                SKColors.OrangeRed,
                SKColors.Orange,
                SKColors.OliveDrab,
                SKColors.Olive,
                SKColors.OldLace,
                SKColors.Navy,
                SKColors.NavajoWhite,
                SKColors.Moccasin,
                SKColors.MistyRose,
                SKColors.MintCream,
                SKColors.MidnightBlue,
                SKColors.MediumVioletRed,
                SKColors.MediumTurquoise,
                SKColors.MediumSpringGreen,
                SKColors.LightSlateGray,
                SKColors.LightSteelBlue,
                SKColors.LightYellow,
                SKColors.Lime,
                SKColors.LimeGreen,
                SKColors.Linen,
                SKColors.PaleTurquoise,
                SKColors.Magenta,
                SKColors.MediumAquamarine,
                SKColors.MediumBlue,
                SKColors.MediumOrchid,
                SKColors.MediumPurple,
                SKColors.MediumSeaGreen,
                SKColors.MediumSlateBlue,
                SKColors.Maroon,
                SKColors.PaleVioletRed,
                SKColors.PapayaWhip,
                SKColors.PeachPuff,
                SKColors.Snow,
                SKColors.SpringGreen,
                SKColors.SteelBlue,
                SKColors.Tan,
                SKColors.Teal,
                SKColors.Thistle,
                SKColors.SlateGray,
                SKColors.Tomato,
                SKColors.Violet,
                SKColors.Wheat,
                SKColors.White,
                SKColors.WhiteSmoke,
                SKColors.Yellow,
                SKColors.YellowGreen,
                SKColors.Turquoise,
                SKColors.LightSkyBlue,
                SKColors.SlateBlue,
                SKColors.Silver,
                SKColors.Peru,
                SKColors.Pink,
                SKColors.Plum,
                SKColors.PowderBlue,
                SKColors.Purple,
                SKColors.Red,
                SKColors.SkyBlue,
                SKColors.RosyBrown,
                SKColors.SaddleBrown,
                SKColors.Salmon,
                SKColors.SandyBrown,
                SKColors.SeaGreen,
                SKColors.SeaShell,
                SKColors.Sienna,
                SKColors.RoyalBlue,
                SKColors.LightSeaGreen,
                SKColors.LightSalmon,
                SKColors.LightPink,
                SKColors.Crimson,
                SKColors.Cyan,
                SKColors.DarkBlue,
                SKColors.DarkCyan,
                SKColors.DarkGoldenrod,
                SKColors.DarkGray,
                SKColors.Cornsilk,
                SKColors.DarkGreen,
                SKColors.DarkMagenta,
                SKColors.DarkOliveGreen,
                SKColors.DarkOrange,
                SKColors.DarkOrchid,
                SKColors.DarkRed,
                SKColors.DarkSalmon,
                SKColors.DarkKhaki,
                SKColors.DarkSeaGreen,
                SKColors.CornflowerBlue,
                SKColors.Chocolate,
                SKColors.AntiqueWhite,
                SKColors.Aqua,
                SKColors.Aquamarine,
                SKColors.Azure,
                SKColors.Beige,
                SKColors.Bisque,
                SKColors.Coral,
                SKColors.Black,
                SKColors.Blue,
                SKColors.BlueViolet,
                SKColors.Brown,
                SKColors.BurlyWood,
                SKColors.CadetBlue,
                SKColors.Chartreuse,
                SKColors.BlanchedAlmond,
                SKColors.Transparent,
                SKColors.DarkSlateBlue,
                SKColors.DarkTurquoise,
                SKColors.IndianRed,
                SKColors.Indigo,
                SKColors.Ivory,
                SKColors.Khaki,
                SKColors.Lavender,
                SKColors.LavenderBlush,
                SKColors.HotPink,
                SKColors.LawnGreen,
                SKColors.LightBlue,
                SKColors.LightCoral,
                SKColors.LightCyan,
                SKColors.LightGoldenrodYellow,
                SKColors.LightGray,
                SKColors.LightGreen,
                SKColors.LemonChiffon,
                SKColors.DarkSlateGray,
                SKColors.Honeydew,
                SKColors.Green,
                SKColors.DarkViolet,
                SKColors.DeepPink,
                SKColors.DeepSkyBlue,
                SKColors.DimGray,
                SKColors.DodgerBlue,
                SKColors.Firebrick,
                SKColors.GreenYellow,
                SKColors.FloralWhite,
                SKColors.Fuchsia,
                SKColors.Gainsboro,
                SKColors.GhostWhite,
                SKColors.Gold,
                SKColors.Goldenrod,
                SKColors.Gray,
                SKColors.ForestGreen
            };
        }

        /// <summary>
        /// 图片压缩
        /// </summary>
        /// <param name="source"></param>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        public static async Task CompressImageAsync(string source, int maxWidth = 1440)
        {
            // Any exception inside, whether from decoding, resizing or writing, is caught and
            // ignored, so the task completes normally and the caller cannot tell whether the file
            // was changed.
            try
            {
                // The decoded bitmap is disposed when the try block exits.
                using var originalBitmap = SKBitmap.Decode(source);
                // Images at or below maxWidth are left alone, so the file is rewritten only when
                // it really shrinks; with the default 1440, an image exactly 1440 pixels wide
                // returns here.
                if (originalBitmap.Width <= maxWidth)
                {
                    return;
                }

                SKEncodedImageFormat format;
                byte[] newBytes;
                // The file is opened a second time, through a codec, only to learn its encoded
                // format, so the output is written back in the same format as the input.
                using (var codec = SKCodec.Create(source))
                {
                    format = codec.EncodedFormat;
                }
                // Height is scaled by the same factor as width, computed in float and truncated: a
                // 2880x1921 image with maxWidth 1440 gives 1921 * 0.5 = 960.5, stored as 960.
                var height = (int)(originalBitmap.Height * (maxWidth / (float)originalBitmap.Width));
                using (var resizedBitmap = originalBitmap.Resize(new SKImageInfo(maxWidth, height), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Nearest)))
                using (var image = SKImage.FromBitmap(resizedBitmap))
                using (var data = image.Encode(format, 100))
                {
                    newBytes = data.ToArray();
                }

                // The re-encoded bytes replace the source file's contents; nothing is written if
                // an earlier step throws.
                await File.WriteAllBytesAsync(source, newBytes);
            }
            catch
            {

            }
        }
    }
}
