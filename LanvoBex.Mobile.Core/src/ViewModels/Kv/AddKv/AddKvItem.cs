/*
 * Defines the row view models of a dynamic entry form: a plain title row, plus abstract
 * single-line input, select, two-option and multi-line editor rows, each generic over a DTO class
 * T. Each non-title row gets its read-only Tip through its constructor, reports an AddKvItemType
 * tag, and declares two abstract methods taking the T instance, which concrete rows implement.
 * Validation follows one pattern: CheckInput passes when MustInput is false or the row holds a
 * value, and CheckErrorMessage supplies the localized failure text. Settable state raises change
 * notifications through SetProperty.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using System.Windows.Input;
    using LanvoBex.Mobile.Core.Shared;
    using LanvoBex.Mobile.Core.Views.Kv.AddKv;
    using LanvoBex.Mobile.Data.Models.Kv;
    using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
    using LanvoBex.Mobile.Core.Localizations;
    using Xamarin.Forms;

    /// <summary>
    /// Display-only row: it holds a title and its type tag, and has no content, validation or DTO
    /// methods.
    /// </summary>
    public class AddKvTitleItem : IAddKvItem
    {
        public AddKvTitleItem(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public AddKvItemType ItemType => AddKvItemType.Title;
    }

    public abstract class AbstractInputEntryItem<T> : NotificationObject, IInputItem, IAddKvItem, IKvGenerateItem<T> where T : class
    {
        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        /// <summary>
        /// The internal constructor keeps subclasses inside this assembly, and Tip has only a
        /// getter, so the tip cannot change after construction.
        /// </summary>
        internal AbstractInputEntryItem(string tip)
        {
            Tip = tip;
        }

        /// <summary>
        /// Virtual so a row can show a different hint; by default it is the localized input prompt.
        /// </summary>
        public virtual string PlaceHolder => Resource.PalceHolder_Please_Input;

        private bool _mustInput;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set { SetProperty(ref _mustInput, value, nameof(MustInput)); }
        }

        private string _content;
        public string Content
        {
            get
            {
                return _content;
            }
            set { SetProperty(ref _content, value, nameof(Content)); }
        }
        private string _unitText;
        public string UnitText
        {
            get
            {
                return _unitText;
            }
            set { SetProperty(ref _unitText, value, nameof(UnitText)); }
        }

        public string Tip { get; }
        private Keyboard _keyboard;
        public Keyboard Keyboard
        {
            get
            {
                return _keyboard;
            }
            set { SetProperty(ref _keyboard, value, nameof(Keyboard)); }
        }
        /// <summary>
        /// Has no setter here, so it stays at its type's default unless a subclass overrides it.
        /// </summary>
        public virtual KeyboardExtesion KeyboardExtesion { get; }

        public AddKvItemType ItemType => AddKvItemType.InputEntry;

        public virtual string CheckErrorMessage => Resource.PleaseInputMustInput;

        /// <summary>
        /// Passes when the field is optional, or when it is required and non-empty. For example,
        /// MustInput true with Content "" fails, while "  " passes because only null and empty
        /// strings are rejected.
        /// </summary>
        public virtual bool CheckInput()
        {
            return !MustInput || (MustInput && !string.IsNullOrEmpty(Content));
        }
    }

    /// <summary>
    /// 单选一级内容
    /// </summary>
    public abstract class AbstractSelectItem<T> : NotificationObject, IAddKvItem, IKvGenerateItem<T> where T : class
    {
        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        internal AbstractSelectItem(string tip)
        {
            Tip = tip;
        }

        public virtual string PlaceHolder => Resource.PlaceHolder_Please_Select;

        private bool _mustInput;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set { SetProperty(ref _mustInput, value, nameof(MustInput)); }
        }

        private string _content;
        public string Content
        {
            get
            {
                return _content;
            }
            set { SetProperty(ref _content, value, nameof(Content)); }
        }

        /// <summary>
        /// These getter-only virtual commands default to null; rows that handle taps override them.
        /// </summary>
        public virtual ICommand SelectItemCommand { get; }

        public virtual ICommand NextIconCommand { get; }
        /// <summary>
        /// The string converts implicitly to an ImageSource that loads the icon by that name.
        /// </summary>
        public virtual ImageSource NextIcon => "ICON_NEXT";

        public string Tip { get; }

        public AddKvItemType ItemType => AddKvItemType.SelectItem;

        /// <summary>
        /// Unlike CheckInput, this is not virtual, so every select row reports the same failure
        /// text.
        /// </summary>
        public string CheckErrorMessage => Resource.PleaseInputMustInput;

        public virtual bool CheckInput()
        {
            return !MustInput || (MustInput && !string.IsNullOrEmpty(Content));
        }
    }

    /// <summary>
    /// Two-option row. The check commands and check states are abstract, so each subclass decides
    /// how a tap changes the selection; the command parameters are plain settable values for
    /// binding.
    /// </summary>
    public abstract class AbtractDoubleOptionItem<T> : NotificationObject, IAddKvItem, IKvGenerateItem<T> where T : class
    {
        public abstract ICommand FirstCheckCommand { get; }
        public abstract ICommand SecondCheckCommand { get; }
        public abstract bool FirstChecked { get; }
        public abstract bool SecondChecked { get; }
        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        internal AbtractDoubleOptionItem(string tip)
        {
            Tip = tip;
        }
        private bool _mustInput;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set { SetProperty(ref _mustInput, value, nameof(MustInput)); }
        }

        public object FirstCheckCommandParameter { get; set; }
        public object SecondCheckCommandParameter { get; set; }

        private string _firstText;
        public string FirstText
        {
            get
            {
                return _firstText;
            }
            set { SetProperty(ref _firstText, value, nameof(FirstText)); }
        }
        private string _secondText;
        public string SecondText
        {
            get
            {
                return _secondText;
            }
            set { SetProperty(ref _secondText, value, nameof(SecondText)); }
        }

        public string Tip { get; }

        public string CheckErrorMessage => Resource.PleaseInputMustInput;

        public AddKvItemType ItemType => AddKvItemType.DoubleOptions;

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this reads (!MustInput) || (MustInput
        /// &amp;&amp; FirstChecked) || SecondChecked. It passes when the row is optional or when
        /// either option is checked; for example, a required row with only SecondChecked true
        /// passes.
        /// </summary>
        public virtual bool CheckInput()
        {
            return !MustInput || (MustInput && FirstChecked || SecondChecked);
        }
    }

    /// <summary>
    /// 输入框
    /// </summary>
    public abstract class AbstractInputEditorItem<T> : NotificationObject, IInputItem, IAddKvItem, IKvGenerateItem<T> where T : class
    {
        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        internal AbstractInputEditorItem(string tip)
        {
            Tip = tip;
        }

        public virtual string PlaceHolder => Resource.PalceHolder_Please_Input;

        private bool _mustInput;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set { SetProperty(ref _mustInput, value, nameof(MustInput)); }
        }

        private string _content;
        public string Content
        {
            get
            {
                return _content;
            }
            set { SetProperty(ref _content, value, nameof(Content)); }
        }

        /// <summary>
        /// The default editor height is 50; subclasses override it to size a larger box.
        /// </summary>
        public virtual double EditorHeightRequest { get; } = 50;

        private double _maxEms;
        public double MaxEms
        {
            get
            {
                return _maxEms;
            }
            set { SetProperty(ref _maxEms, value, nameof(MaxEms)); }
        }

        public string Tip { get; }
        /// <summary>
        /// Virtual, unlike the other rows' tags, so the vertical editor subclasses can replace it.
        /// </summary>
        public virtual AddKvItemType ItemType => AddKvItemType.InputEditor;

        public string CheckErrorMessage => Resource.PleaseInputMustInput;
        public virtual bool CheckInput()
        {
            return !MustInput || (MustInput && !string.IsNullOrEmpty(Content));
        }
    }
}
