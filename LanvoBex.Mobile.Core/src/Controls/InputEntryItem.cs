using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// One-line text input row of a list form; a required row counts as filled only with
    /// non-empty Content.
    /// </summary>
    public abstract class InputEntryItem : NotificationObject, IListItemControl
    {
        private string _content;
        private bool _mustInput;
        private string _placeHolder = Resource.PalceHolder_Please_Input;
        private string _unitText;

        protected InputEntryItem(string tip)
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

        public string UnitText
        {
            get => _unitText;
            set => SetProperty(ref _unitText, value);
        }

        public virtual Keyboard Keyboard { get; } = Keyboard.Default;

        public ItemControlType ItemType => ItemControlType.InputEntry;

        public virtual bool CheckFilled()
        {
            return !MustInput || !string.IsNullOrEmpty(Content);
        }

        public virtual string MustInputMessage => Resource.PleaseInputMustInput;
    }
}
