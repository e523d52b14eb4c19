/*
 * Single-choice picker. A tap marks the row selected, reports GetSelectItem for that row's
 * position through SelectCallback, and closes the popup.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public abstract class BaseSingleSlectViewModel<T> : BaseSingleSelectViewModel
    {
        public abstract T GetSelectItem(int position);

        public Action<T> SelectCallback { get; set; }

        public virtual ICommand ItemClickCommand
        {
            get
            {
                return new Command(item =>
                {
                    var singleSelectItem = item as SingleSelectItem;
                    int position = Items.IndexOf(item as SingleSelectItem);
                    // Moving the selection from the previously selected row keeps at most one row
                    // marked. With row 0 selected, tapping row 2 selects 2, clears 0 and reports
                    // GetSelectItem(2). Tapping the already selected row changes nothing but still
                    // reports and closes.
                    var selectSingleSelectItem = Items.Where(i => i.IsSelected).Cast<SingleSelectItem>().FirstOrDefault();
                    if (selectSingleSelectItem != singleSelectItem)
                    {
                        singleSelectItem.IsSelected = true;
                        if (selectSingleSelectItem != null)
                            selectSingleSelectItem.IsSelected = false;
                    }

                    SelectCallback?.Invoke(GetSelectItem(position));
                    PopMe();
                });
            }
        }
    }
}
