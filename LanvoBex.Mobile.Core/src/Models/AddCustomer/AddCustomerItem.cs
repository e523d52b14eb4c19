/*
 * Shared base for add-customer form rows. It holds the label, the entered content, a required flag
 * and two read-only flags, and SetProperty raises a change notification for each flag. Content is
 * a plain property with no notification of its own, so subclasses set it and then call
 * RaiseContentChanged to refresh bindings. Validation passes when the row is optional or its
 * content is non-empty.
 */
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class AddCustomerItem : CsWithCustomerControlItem<AddCustomerItemType>, ICustomerManageProertyTemplate
    {
        /// <summary>
        /// Input starts read-only; AddCustomerInputItem clears this flag for text rows.
        /// </summary>
        bool _inputReadOnly = true;
        bool _readOnly = false;
        bool _mustInput;

        public abstract void ChangeIsWMCustomer(bool isWMCustomer);

        public virtual string Tip { get; set; }

        public virtual string Content { get; set; }

        public virtual bool MustInput
        {
            get => _mustInput;
            set => SetProperty(ref _mustInput, value);
        }

        public string ModelTypeCode { get; set; }

        public virtual Keyboard Keyboard { get; set; } = Keyboard.Default;

        public bool InputReadOnly
        {
            get => _inputReadOnly;
            set => SetProperty(ref _inputReadOnly, value);
        }

        public bool IsReadOnly
        {
            get => _readOnly;
            set {
                SetProperty(ref _readOnly, value);
            }
        }

        /// <summary>
        /// Content is virtual and its setter raises nothing, so subclasses must call this after
        /// changing it or the view keeps the old text.
        /// </summary>
        protected void RaiseContentChanged()
        {
            RaisePropertyChanged(nameof(Content));
        }

        protected void RaiseMustInputChanged()
        {
            RaisePropertyChanged(nameof(MustInput));
        }

        public override bool CheckInput()
        {
            // For example, MustInput true with Content "" returns false; MustInput false passes
            // even when Content is null.
            return !MustInput || !string.IsNullOrEmpty(Content);
        }
    }
}
