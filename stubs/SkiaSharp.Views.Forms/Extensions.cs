// Stand-in for SkiaSharp.Views.Forms: the conversion from Xamarin.Forms colors to SkiaSharp colors.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public static class Extensions
    {
        /// <summary>Each 0..1 channel of the Forms color becomes a 0..255 byte.</summary>
        public static SKColor ToSKColor(this Color color)
            => new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));

        private static byte ToByte(double channel) => (byte)System.Math.Round(System.Math.Clamp(channel, 0d, 1d) * 255d);
    }
}
