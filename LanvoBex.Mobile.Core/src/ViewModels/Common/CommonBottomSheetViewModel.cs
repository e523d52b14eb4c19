/*
 * Drives a bottom-sheet list. Init builds the items and marks the selected one. The select or
 * cancel command closes the popup first and then calls the matching callback; the select callback
 * receives the tapped item's position in Selections.
 */
using LanvoBex.Mobile.Core.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class SelectionItem
    {
        internal SelectionItem(string text, bool isSelected)
        {
            Text = text;
            IsSelected = isSelected;
        }
        public string Text { get; }
        public bool IsSelected { get; }
    }

    public class CommonBottomSheetViewModel : ViewModelBase
    {
        public CommonBottomSheetViewModel()
        {
        }

        private List<SelectionItem> _selections;
        public List<SelectionItem> Selections
        {
            get => _selections;
            set => SetProperty(ref _selections, value);
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public System.Action<int> SelectCallback { get; set; }
        public System.Action CancelCallback { get; set; }
        public ICommand SelectCommand => new Xamarin.Forms.Command<SelectionItem>(async p =>
        {
            await NavigationHelper.PopPopupAsync();

            // SelectionItem does not override equality, so IndexOf matches by reference and gives
            // -1 for an item that is not in this list.
            var click = Selections.IndexOf(p);
            SelectCallback?.Invoke(click);
        });

        public ICommand CancelCommand => new Xamarin.Forms.Command(async () =>
        {
            await NavigationHelper.PopPopupAsync();
            CancelCallback?.Invoke();
        });


        public void Init(List<string> selections, long selectedIndex)
        {
            // Example: items A, B, C with selectedIndex 1 mark only B. A negative or too large
            // index marks none, and null input leaves Selections null.
            Selections = selections?.Select((s, index) => new SelectionItem(s, selectedIndex == index)).ToList();
        }
    }
}
