using System;
using System.Collections;
using System.Linq;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// A menu of the items' texts shown from an anchor view; picking one raises OnItemSelected with
    /// the anchor and the picked text.
    /// </summary>
    public class PopupMenu
    {
        public IEnumerable ItemsSource { get; set; }

        public event Action<View, string> OnItemSelected;

        public async void ShowPopup(View anchor)
        {
            var items = ItemsSource?.Cast<object>().Select(item => item?.ToString()).ToArray() ?? new string[0];
            var picked = await UserDialogs.Instance.ActionSheetAsync(null, "取消", null, null, items);
            if (items.Contains(picked))
            {
                OnItemSelected?.Invoke(anchor, picked);
            }
        }
    }
}
