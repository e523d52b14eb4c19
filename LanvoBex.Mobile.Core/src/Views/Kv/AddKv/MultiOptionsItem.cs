namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// One option of a multi-option row: its text and whether it is selected.
    /// </summary>
    public class MultiOptionsItem : NotificationObject
    {
        private string _text;
        private bool _isSelected;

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
