/*
 * Pair of animation hooks for a tab item view on selection and deselection.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.TabView
{
    public interface ITabViewItemAnimation
    {
        Task OnSelected(View tabViewItem);
        Task OnDeSelected(View tabViewItem);
    }
}
