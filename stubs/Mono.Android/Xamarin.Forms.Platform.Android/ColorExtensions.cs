// Stand-in for Xamarin.Forms.Platform.Android.ColorExtensions: a Xamarin.Forms colour as an Android one.
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));

        public static AColor ToAndroid(this Color self, Color defaultColor) => self.IsDefault ? defaultColor.ToAndroid() : self.ToAndroid();
    }
}
