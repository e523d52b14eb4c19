/*
 * Wraps a data value and its display text as a fixed pair, with a selection flag that tells bound
 * views when it changes.
 */
namespace LanvoBex.Mobile.Core.Models.Common
{
    public class SelectItemModel<Data>: NotificationObject
    {
        private bool _isSelected;

        public SelectItemModel(Data data, string text)
        {
            Origin = data;
            Text = text;
        }
        public Data Origin { get; }
        public string Text { get; }
        public bool IsSelected 
        { 
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

    }
}
