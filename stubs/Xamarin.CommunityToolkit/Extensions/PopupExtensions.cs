// Stand-in for Xamarin.CommunityToolkit (Extensions): Navigation.ShowPopup / ShowPopupAsync.
// Open popups are kept in OpenPopups (last = topmost) for the host to show over the current page.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class PopupExtensions
    {
        static readonly List<BasePopup> Open = new List<BasePopup>();

        public static IReadOnlyList<BasePopup> OpenPopups => Open;

        public static void ShowPopup(this INavigation navigation, BasePopup popup)
        {
            if (popup.Parent == null)
                popup.Parent = Application.Current;
            Open.Remove(popup);
            Open.Add(popup);
            popup.OnOpened();
        }

        public static Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup<T> popup)
        {
            navigation.ShowPopup(popup);
            return popup.Result;
        }

        internal static void Close(BasePopup popup) => Open.Remove(popup);
    }
}
