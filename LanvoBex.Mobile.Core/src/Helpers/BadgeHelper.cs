using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// The badge drawn on a list row or function button that has something new (an unread
    /// reply): a small red dot.
    /// </summary>
    public class BadgeHelper
    {
        public static BadgeHelper Current { get; } = new BadgeHelper();

        public ImageSource DefaultIcon { get; } = new FontImageSource { Glyph = "●", Color = Color.Red, Size = 10 };
    }
}
