// Stand-in for Rg.Plugins.Popup's Android part: the renderer of a popup page (a page renderer; the text screen
// prints the popup itself).
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Rg.Plugins.Popup.Droid.Renderers
{
    public class PopupPageRenderer : PageRenderer
    {
        public PopupPageRenderer(Context context) : base(context)
        {
        }
    }
}
