/*
 * Models a selectable text entry for a custom action sheet, plus event arguments that carry one
 * entry; selection changes go through the inherited SetProperty.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    public class SheetItem : NotificationObject
    {
        public SheetItem(string text) 
        {
            Text = text;
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        /// <summary>
        /// Get-only, so the text is fixed once the constructor sets it.
        /// </summary>
        public string Text { get; }
    }

    public class BotomSheetArgs : EventArgs
    {
        public BotomSheetArgs(SheetItem item) 
        {
            // Stored without a null check, so handlers may receive a null item.
            Item = item;
        }
        public SheetItem Item { get; }
    }
}
