/*
 * Renders a string into PNG bytes with SkiaSharp and offers paint, text-measuring and
 * color-packing helpers. One GetCaptcha overload draws into a caller-sized bitmap with a fixed
 * fill, white text and random lines colored from the shared Colors palette. The other sizes the
 * bitmap from the text as measured with the default CreatePaint paint, then draws white text on
 * black. Both create a bitmap and canvas, fill, draw, and only then snapshot and encode the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class CaptchaHelper
    {
        /// <summary>
        /// Built once on first use of the class and shared by all calls; it includes Transparent,
        /// so a randomly picked line can be invisible.
        /// </summary>
        static List<SKColor> Colors = GetColors();

        /// <summary>
        /// Anti-aliased text paint on the default family (null name), semi-bold, extra-condensed
        /// and upright; the caller disposes it.
        /// </summary>
        private static SKPaint CreatePaint(SKColor color, float fontSize)
        {
            var typeface = SKTypeface.FromFamilyName(null, SKFontStyleWeight.SemiBold, SKFontStyleWidth.ExtraCondensed, SKFontStyleSlant.Upright);
              
            var paint = new SKPaint
            {
                IsAntialias = true,
                Color = color,
                Typeface = typeface,
                TextSize = fontSize
            };

            return paint;
        }

        /// <summary>
        /// Text is placed at a fixed offset and not fitted, so text wider than width - 15 is cut
        /// off at the right edge; a lineNum of zero or less draws no lines.
        /// </summary>
        public static byte[] GetCaptcha(string captchaText, int width, int height, int lineNum =1, int lineStrokeWidth = 1)
        {

            // Bgra8888 pixels with premultiplied alpha; the bitmap and the canvas are both
            // disposed once the PNG bytes have been produced.
            using (var bitmap = new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul))
            using (var canvas = new SKCanvas(bitmap))
            {

                // Src replaces every pixel, alpha included, rather than blending with the bitmap's
                // initial contents.
                canvas.DrawColor(SKColor.Parse("#1B766C"), SKBlendMode.Src);

                float fontSize = 40;
                using (var paint = CreatePaint(SKColors.White, fontSize))
                {
                    // The y argument is the baseline, leaving 15 pixels below it for descenders;
                    // with height 50 the baseline is at y = 35.
                    canvas.DrawText(
                    captchaText,
                    15,
                    height - 15,
                    paint);
                }
                using (var paint = new SKPaint())
                {
                    Random random = new Random();

                    for (var i = 0; i < lineNum; i++)
                    {
                        // Next(Count) returns 0 to Count - 1, so the index always lies in the
                        // palette.
                        paint.Color = Colors[random.Next(Colors.Count)];
                        paint.StrokeWidth = lineStrokeWidth;

                        // Next(0, width) and Next(0, height) give 0 to width - 1 and 0 to height -
                        // 1, so both end points lie inside the bitmap.
                        canvas.DrawLine(random.Next(0, width), random.Next(0, height),
                            random.Next(0, width), random.Next(0, height), paint);
                    }
                }

                // The snapshot must follow all drawing; ToArray copies the encoded bytes into a
                // managed array before the native objects are disposed.
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return data.ToArray();
                }
            }
        }


        static List<SKColor> GetColors()
        {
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
                SKColors.ForestGreen,
        };
        }



        /// <summary>
        /// Measures captchaText with the default Impact italic paint, pads 5 pixels on each side
        /// plus room for descenders, and draws white text on black. A null captchaText throws
        /// NullReferenceException at the uppercase test.
        /// </summary>
        public static byte[] GetCaptcha(string captchaText)
        {
            byte[] bytes = null;
            int width = 0;
            int height = 0;
            int descent = 0;

            //caculate the graphic width and height
            using (var fontPaint = CreatePaint())
            {
                // The cast applies to TextSize before dividing, so 40f gives 40 / 5 = 8 extra
                // pixels for letters such as j, p and y.
                descent = (int)fontPaint.TextSize / 5; //for the font such as jpy, have descender
                // Text unchanged by uppercasing, such as "AB12", gets no descender space; "ab12"
                // keeps the 8 pixels.
                if (StringComparer.Ordinal.Equals(captchaText, captchaText.ToUpperInvariant()))//test for all caps
                {
                    descent = 0;
                }
                var metrics = MeasureText(captchaText, fontPaint);

                // Bounds are truncated before padding: bounds of 100.6 by 29.3 with lowercase text
                // give width 110 and height 29 + 10 + 8 = 47.
                width = (int)metrics.Width + 10; //Pad with two margins
                height = (int)metrics.Height + 10 + descent ; //Pad with two margins
            }

            using (var bitmap = new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul))
            using (var canvas = new SKCanvas(bitmap))
            {

                canvas.DrawColor(SKColors.Black, SKBlendMode.Src);

                using (var paint = CreatePaint())
                {
                    // The baseline sits 5 pixels above the descender allowance; for height 47 and
                    // descent 8 that is y = 34.
                    canvas.DrawText(
                    captchaText,
                    5,
                   height-5-descent,
                    paint);
                }
              

                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    bytes = data.ToArray();
                }
            }
            return bytes;
                
        }

        /// <summary>
        /// creae paint object with default core ui property
        /// </summary>
        /// <returns></returns>
        public static SKPaint CreatePaint()
        {
            string fontName = "";

            fontName = "Impact";

            // The measuring and drawing paints in GetCaptcha(string) are separate instances, so
            // the image fits the text only because these settings never vary between calls.
            var paint = CreatePaint(
            SKColors.White,
            fontName,
            40f,
            SKFontStyleWeight.Normal,
            SKFontStyleWidth.Normal,
            SKFontStyleSlant.Italic);
            return paint;
        }

        /// <summary>
        /// Resolves the typeface from name and style and wraps it in an anti-aliased paint; the
        /// caller owns and disposes the returned paint.
        /// </summary>
        public static SKPaint CreatePaint(
            SKColor color, 
            string fontName, 
            float fontSize, 
            SKFontStyleWeight weight, 
            SKFontStyleWidth width, 
            SKFontStyleSlant slant)
        {

            var typeface = SKTypeface.FromFamilyName(
                fontName,
                weight,
                 width,
                 slant);
           
            var paint = new SKPaint
            {
                IsAntialias = true,
                Color = color,
                 Typeface = typeface,
                TextSize = fontSize
            };

            return paint;
        }

        /// <summary>
        /// Square caps extend each line end by half the stroke width beyond its end point.
        /// </summary>
        public static SKPaint CreateLinePaint()
        {
            var paint= new SKPaint
            {
                IsAntialias = true,
                Color = SKColors.Blue,
                StrokeCap = SKStrokeCap.Square,
                StrokeWidth = 1,
            };

            return paint;
        }


        public static int SkToArgb(SKColor col) => SkToArgb(col.Alpha, col.Red, col.Green, col.Blue);

        /// <summary>
        /// Alpha goes in the top byte and blue in the lowest; an alpha of 128 or more sets the sign
        /// bit, so (255, 0, 0, 255) gives 0xFF0000FF, which is -16776961.
        /// </summary>
        public static int SkToArgb(int a, int r, int g, int b) =>
            (a << 24) | (r << 16) | (g << 8) | b;

        /// <summary>
        /// Masking with 0xff after each shift drops the sign bits that shifting a negative int
        /// copies in, so -16776961 yields (255, 0, 0, 255).
        /// </summary>
        public static Tuple<int, int, int, int> ArgbToIntTuple(int argb)
        {
            var b = argb & 0xff;
            var g = (argb >> 8) & 0xff;
            var r = (argb >> 16) & 0xff;
            var a = (argb >> 24) & 0xff;

            return new Tuple<int, int, int, int>(a, r, g, b);
        }

        public static Tuple<float, float, float, float> ArgbToFloatTuple(int argb)
        {
            var b = argb & 0xff;
            var g = (argb >> 8) & 0xff;
            var r = (argb >> 16) & 0xff;
            var a = (argb >> 24) & 0xff;

            // Scales each channel to 0..1: 255 becomes 1.0 and 51 becomes 0.2.
            var af = a / 255f;
            var rf = r / 255f;
            var gf = g / 255f;
            var bf = b / 255f;

            return new Tuple<float, float, float, float>(af, rf, gf, bf);
        }

        /// <summary>
        /// Fills bounds with the glyphs' ink box relative to the baseline origin, so Top is usually
        /// negative; the returned advance width is discarded.
        /// </summary>
        internal static SKRect MeasureText(string text, SKPaint paint)
        {
            var bounds = default(SKRect);
            paint.MeasureText(text, ref bounds);
            return bounds;
        }

        /// <summary>
        /// Same measurement, but with a temporary typeface and paint that are disposed before the
        /// bounds are returned.
        /// </summary>
        public static SKRect MeasureText(string text,
            string fontName,
            float fontSize,
            SKFontStyleWeight weight,
            SKFontStyleWidth width,
            SKFontStyleSlant slant)
        {
            var bounds = default(SKRect);
            using (var typeface = SKTypeface.FromFamilyName(
                fontName,
                weight,
                width,
                slant))
            using (var paint = new SKPaint())
            {
                paint.IsAntialias = true;
                paint.Typeface = typeface;
                paint.TextSize = fontSize;
                paint.MeasureText(text, ref bounds);
            }

            return bounds;
        }

        /// <summary>
        /// Builds a temporary paint from the font settings and draws with it on the caller's
        /// canvas.
        /// </summary>
        public static void DrawText(
            SKCanvas canvas, 
            string text, 
            SKColor color, 
            string fontName, 
            float fontSize,
            SKFontStyleWeight weight,
            SKFontStyleWidth width,
            SKFontStyleSlant slant)
        {
            using (var typeface = SKTypeface.FromFamilyName(
                fontName,
                weight,
                width,
                slant))
            using (var paint = new SKPaint())
            {
                paint.IsAntialias = true;
                paint.Color = color;
                paint.Typeface = typeface;
                paint.TextSize = fontSize;
                // The point is the baseline origin, so glyph parts rising more than 10 pixels
                // above it fall outside the top edge.
                canvas.DrawText(text, 10, 10, paint);
            }
        }



    }
}
