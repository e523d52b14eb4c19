/*
 * Defines the row kinds of the competing product fill-in form: a plain header plus single-line
 * entry, selector and multi-line editor inputs. Each row reports a fixed ItemType, and because
 * that property is not virtual, a subclass reports the same type as its base. The three input
 * kinds share one validation pattern: CheckFilled fails only when MustInput is set and Content is
 * null or empty, and MustInputMessage supplies the text for that case. Concrete subclasses
 * implement BackFillCompetionProduct and GenerateCommit, both of which receive a
 * CompetionProductDto.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.DataSync;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class HeaderItem : ITemplateCompetionProductItem
    {
        public string Title { get; private set; }
        public HeaderItem(string headerTitle)
        {
            Title = headerTitle;
        }

        public CompetionProductItemType ItemType => CompetionProductItemType.HeaderItem;
    }

    /// <summary>
    /// Unlike the selector and editor rows, this class derives from ViewModelBase rather than
    /// NotificationObject.
    /// </summary>
    public abstract class InputEntryItem : ViewModelBase, ITemplateCompetionProductItem, IFillinCompetionProductItem
    {
        private string _content;
        private bool _inputReadOnly;
        public virtual string PlaceHolder { get; } = Resource.PalceHolder_Please_Input;
        public InputEntryItem(string tip)
        {
            Tip = tip;
        }

        /// <summary>
        /// Keyboard and UnitText are null unless a subclass overrides them.
        /// </summary>
        public virtual Keyboard Keyboard { get; }

        public virtual string UnitText { get; }

        public string Tip { get; }
        /// <summary>
        /// Entry rows are required by default.
        /// </summary>
        private bool _mustInput = true;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set
            {
                SetProperty(ref _mustInput, value);
            }
        }
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                SetProperty(ref _content, value);
            }
        }
        public bool InputReadeOnly
        {
            get
            {
                return _inputReadOnly;
            }
            set
            {
                SetProperty(ref _inputReadOnly, value);
            }
        }

        public CompetionProductItemType ItemType => CompetionProductItemType.InputEntryItem;
        public virtual bool CheckFilled()
        {
            // Only null or empty text counts as unfilled, so whitespace passes. When MustInput is
            // false, the check always succeeds.
            return MustInput ? !string.IsNullOrEmpty(Content) : true;
        }
        public virtual string MustInputMessage => Resource.PleaseInputMustInput;

        public abstract void BackFillCompetionProduct(CompetionProductDto product);
        public abstract Task GenerateCommit(CompetionProductDto commitProduct);
    }


    public abstract class SelectorItem : NotificationObject, ITemplateCompetionProductItem, IFillinCompetionProductItem
    {
        private string _content;
        /// <summary>
        /// Protected so that subclasses can record the id of the chosen entry next to the displayed
        /// Content.
        /// </summary>
        protected long _selectId;
        public virtual string PlaceHolder { get; } = Resource.PlaceHolder_Please_Select;
        public SelectorItem(string tip)
        {
            Tip = tip;
        }
        public string Tip { get; }
        private bool _mustInput = true;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set
            {
                SetProperty(ref _mustInput, value);
            }
        }
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                SetProperty(ref _content, value);
            }
        }
        public CompetionProductItemType ItemType => CompetionProductItemType.SelectorItem;
        public ICommand ItemClickCommand => new Command(() =>
        {
            OnItemClick();
        });
        /// <summary>
        /// By default the arrow icon behaves like a row click, because OnNextItemClick calls
        /// OnItemClick. A subclass can override it to act differently.
        /// </summary>
        public ICommand NextIconClickCommand => new Command(() =>
        {
            OnNextItemClick();
        });
        public virtual string MustInputMessage => Resource.PleaseInputMustInput;
        public abstract void OnItemClick();
        public virtual bool CheckFilled()
        {
            return MustInput ? !string.IsNullOrEmpty(Content) : true;
        }
        public virtual void OnNextItemClick()
        {
            OnItemClick();
        }

        public abstract void BackFillCompetionProduct(CompetionProductDto product);
        public abstract Task GenerateCommit(CompetionProductDto commitProduct);
    }

    public abstract class InputEditorItem : NotificationObject, ITemplateCompetionProductItem, IFillinCompetionProductItem
    {
        public virtual string PlaceHolder { get; } = Resource.PalceHolder_Please_Input;
        public InputEditorItem(string tip)
        {
            Tip = tip;
        }

        public string Tip { get; }
        /// <summary>
        /// Editor rows are optional by default, so CheckFilled passes unless MustInput is set to
        /// true.
        /// </summary>
        private bool _mustInput = false;
        public bool MustInput
        {
            get
            {
                return _mustInput;
            }
            set
            {
                SetProperty(ref _mustInput, value);
            }
        }
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                SetProperty(ref _content, value);
            }
        }
        private string _content;
        private bool _inputReadOnly;
        public bool InputReadeOnly
        {
            get
            {
                return _inputReadOnly;
            }
            set
            {
                SetProperty(ref _inputReadOnly, value);
            }
        }
        /// <summary>
        /// A virtual limit of 300 that subclasses can change.
        /// </summary>
        public virtual int MaxEms => 300;
        public CompetionProductItemType ItemType => CompetionProductItemType.InputEditorItem;
        public virtual bool CheckFilled()
        {
            return MustInput ? !string.IsNullOrEmpty(Content) : true;
        }
        public virtual string MustInputMessage => Resource.PleaseInputMustInput;

        public abstract void BackFillCompetionProduct(CompetionProductDto product);
        public abstract Task GenerateCommit(CompetionProductDto commitProduct);
    }
}
