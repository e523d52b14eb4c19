using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// One watermark on a photo taken with the app's camera: its text, how it is drawn, and the area
    /// of the photo it goes in (the main line or the detail lines).
    /// </summary>
    public class WatermarkerInfo
    {
        public string Text { get; set; }

        public Color TextColor { get; set; } = Color.White;

        /// <summary>The text size in sp.</summary>
        public float TextSize { get; set; }

        public bool TextBold { get; set; }

        public WatermarkerArea Area { get; set; }

        /// <summary>The order of the watermark within its area.</summary>
        public int Sort { get; set; }
    }
}
