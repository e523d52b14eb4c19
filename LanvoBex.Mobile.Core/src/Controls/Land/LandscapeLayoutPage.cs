using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.Land
{
    /// <summary>
    /// Master/detail page used in landscape: the list on the left, the detail of the item picked on
    /// the right. EmptyPage is the detail shown while nothing is picked.
    /// </summary>
    public class LandscapeLayoutPage : ContentPage
    {
        public static Page EmptyPage => new ContentPage();
    }
}
