using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Keeps a frame's corners rounded to half its shorter side, so a square frame (a badge) is
    /// drawn as a circle whatever size it is laid out at.
    /// </summary>
    public class RoundedCornerBehavior : Behavior<Frame>
    {
        protected override void OnAttachedTo(Frame frame)
        {
            base.OnAttachedTo(frame);
            frame.SizeChanged += OnSizeChanged;
        }

        protected override void OnDetachingFrom(Frame frame)
        {
            frame.SizeChanged -= OnSizeChanged;
            base.OnDetachingFrom(frame);
        }

        private static void OnSizeChanged(object sender, System.EventArgs e)
        {
            var frame = (Frame)sender;
            frame.CornerRadius = (float)(System.Math.Min(frame.Width, frame.Height) / 2);
        }
    }
}
