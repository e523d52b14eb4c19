/*
 * Pair of animation hooks run on a TabBadgeView as it appears and disappears, each returning a
 * Task.
 */
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.TabView
{
    public interface ITabBadgeAnimation
    {
        Task OnAppearing(TabBadgeView badgeView);
        Task OnDisappering(TabBadgeView badgeView);
    }
}
