/*
 * Extends the single-select picker for multiple choice. Tapping a row flips its IsSelected. The
 * confirm command passes GetSelectedItems to SureCallback, which must be assigned, and then closes
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public abstract class BaseMultiSelectViewModel<T> : BaseSingleSelectViewModel
    {
        public abstract List<T> GetSelectedItems();

        public Action<List<T>> SureCallback { get; set; }

        public ICommand ItemClickCommand
        {
            get
            {
                // The tapped item is expected to be a SingleSelectItem.
                return new Command(item =>
                {
                    (item as SingleSelectItem).IsSelected = !(item as SingleSelectItem).IsSelected;
                });
            }
        }

        public ICommand SureCommand
        {
            get
            {
                return new Command(() =>
                {
                    SureCallback.Invoke(GetSelectedItems());
                    PopMe();
                });
            }
        }
    }
}
