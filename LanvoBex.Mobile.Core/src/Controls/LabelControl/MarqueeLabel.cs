/*
 * Subclasses the Xamarin.Forms Label with an empty constructor, inheriting all Label behavior
 * unchanged.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.LabelControl
{
    public class MarqueeLabel : Label
    {
        public MarqueeLabel()
        {

        }
    }
}
