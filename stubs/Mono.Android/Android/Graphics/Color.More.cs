// Stand-in for more of Android.Graphics.Color: a colour from its packed ARGB int, the red constant, and a colour
// parsed from "#RRGGBB" / "#AARRGGBB" (or a few names).
using System;

namespace Android.Graphics
{
    public partial struct Color
    {
        public Color(int argb) : this((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff)
        {
        }

        public static Color Red => new Color(255, 0, 0, 255);

        public static Color ParseColor(string colorString)
        {
            if (string.IsNullOrEmpty(colorString)) throw new ArgumentException("Unknown color");
            if (colorString[0] == '#')
            {
                var value = Convert.ToUInt32(colorString.Substring(1), 16);
                if (colorString.Length == 7) value |= 0xff000000;
                else if (colorString.Length != 9) throw new ArgumentException("Unknown color");
                return FromArgb(unchecked((int)value));
            }
            switch (colorString.ToLowerInvariant())
            {
                case "black": return Black;
                case "white": return White;
                case "red": return Red;
                case "transparent": return Transparent;
                default: throw new ArgumentException("Unknown color");
            }
        }
    }
}

namespace Android.Text.Style
{
    /// <summary>Text of a colour over a range of styled text.</summary>
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color) => ForegroundColor = color;

        public ForegroundColorSpan(int color) => ForegroundColor = Android.Graphics.Color.FromArgb(color);

        public Android.Graphics.Color ForegroundColor { get; }

        /// <summary>A span read back from a parcel (its colour first).</summary>
        public ForegroundColorSpan(Android.OS.Parcel src) => ForegroundColor = Android.Graphics.Color.FromArgb(src.ReadInt());

        public virtual void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.WriteInt(ForegroundColor);

        /// <summary>Sets the span's colour on the paint its text is drawn with.</summary>
        public virtual void UpdateDrawState(Android.Text.TextPaint textPaint) => textPaint.Color = ForegroundColor;
    }
}
