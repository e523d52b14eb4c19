/*
 * Pairs a list-of-values type with display text: assigning LovType copies its Name into Text, or
 * null for a null LovType, and only Text raises change notification.
 */
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class LovTypeEntry : NotificationObject
    {
        private LovTypeDto _lovType;
        private string _text;

        public LovTypeDto LovType
        {
            get => _lovType;
            set
            {
                _lovType = value;
                Text = value?.Name;
            }
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }
}
