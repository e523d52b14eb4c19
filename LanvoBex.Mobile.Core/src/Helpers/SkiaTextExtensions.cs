using System.Runtime.CompilerServices;

namespace SkiaSharp
{
    /// <summary>
    /// The text members that SkiaSharp 4 moved from SKPaint to SKFont (TextSize, Typeface,
    /// FakeBoldText, TextEncoding, MeasureText, DrawText with a paint, SKPixmap.Encode of a bitmap),
    /// kept in their old form for the code written against them. Each paint gets its own SKFont,
    /// which holds the text settings and is used when the paint measures or draws text.
    /// </summary>
    public static class SkiaTextExtensions
    {
        private sealed class TextState
        {
            public readonly SKFont Font = new SKFont();
            public SKTextEncoding Encoding = SKTextEncoding.Utf8;
        }

        private static readonly ConditionalWeakTable<SKPaint, TextState> States = new ConditionalWeakTable<SKPaint, TextState>();

        private static TextState StateOf(SKPaint paint) => States.GetValue(paint, _ => new TextState());

        /// <summary>
        /// The font that carries this paint's text settings.
        /// </summary>
        public static SKFont GetFont(this SKPaint paint) => StateOf(paint).Font;

        extension(SKPaint paint)
        {
            public float TextSize
            {
                get => StateOf(paint).Font.Size;
                set => StateOf(paint).Font.Size = value;
            }

            public SKTypeface Typeface
            {
                get => StateOf(paint).Font.Typeface;
                set => StateOf(paint).Font.Typeface = value;
            }

            public bool FakeBoldText
            {
                get => StateOf(paint).Font.Embolden;
                set => StateOf(paint).Font.Embolden = value;
            }

            /// <summary>
            /// Kept for the callers; .NET strings are always measured and drawn as UTF-16 text.
            /// </summary>
            public SKTextEncoding TextEncoding
            {
                get => StateOf(paint).Encoding;
                set => StateOf(paint).Encoding = value;
            }

            /// <summary>
            /// Advance width of the text.
            /// </summary>
            public float MeasureText(string text) => StateOf(paint).Font.MeasureText(text, paint);

            /// <summary>
            /// Advance width of the text; bounds receives the glyphs' box relative to the baseline.
            /// </summary>
            public float MeasureText(string text, ref SKRect bounds) => StateOf(paint).Font.MeasureText(text, out bounds, paint);
        }

        extension(SKCanvas canvas)
        {
            public void DrawText(string text, float x, float y, SKPaint paint) =>
                canvas.DrawText(text, x, y, StateOf(paint).Font, paint);
        }

        extension(SKPixmap)
        {
            public static bool Encode(SKWStream dst, SKBitmap src, SKEncodedImageFormat format, int quality) =>
                src.Encode(dst, format, quality);
        }
    }
}
