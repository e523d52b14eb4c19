using System.Windows.Input;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Row of a list form filled by picking a value: tapping it runs OnItemClick, which sets
    /// SelectId and Content.
    /// </summary>
    public abstract class SelectorItem : NotificationObject, IListItemControl
    {
        private string _content;
        private bool _mustInput;
        private string _placeHolder = Resource.PlaceHolder_Please_Select;
        private long _selectId;

        protected SelectorItem(string tip)
        {
            Tip = tip;
        }

        public string Tip { get; }

        public bool MustInput
        {
            get => _mustInput;
            set => SetProperty(ref _mustInput, value);
        }

        public string PlaceHolder
        {
            get => _placeHolder;
            set => SetProperty(ref _placeHolder, value);
        }

        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public long SelectId
        {
            get => _selectId;
            set => SetProperty(ref _selectId, value);
        }

        public ICommand ItemClickCommand => new Command(OnItemClick);

        protected abstract void OnItemClick();

        public ItemControlType ItemType => ItemControlType.Selector;

        public virtual bool CheckFilled()
        {
            return !MustInput || !string.IsNullOrEmpty(Content);
        }

        public virtual string MustInputMessage => Resource.PleaseInputMustInput;
    }
}
