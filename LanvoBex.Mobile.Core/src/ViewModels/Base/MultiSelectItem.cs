namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    /// <summary>
    /// A row of a multi-select list: the item, its text and whether it is selected.
    /// </summary>
    public class MultiSelectItem<T> : NotificationObject
    {
        private bool _isSelected;
        private string _text;

        public MultiSelectItem(T originalData)
        {
            OriginalData = originalData;
        }

        public T OriginalData { get; }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
