using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Main
{
    /// <summary>
    /// Main page for the landscape (tablet) layout: the master area and the detail area side by
    /// side. Popups are anchored to one of them (see NavigationHelper.PushPopupAsync).
    /// </summary>
    public class LandscapeMainPage : MasterDetailPage
    {
    }
}
