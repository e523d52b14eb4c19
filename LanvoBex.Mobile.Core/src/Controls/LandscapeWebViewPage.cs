/*
 * A LandscapeLayoutPage subtype whose child-added handling just passes each added element to the
 * base page.
 */
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls.Land;

namespace LanvoBex.Mobile.Core.Controls
{
    public class LandscapeWebViewPage : LandscapeLayoutPage
    {
        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
        }
    }

}
