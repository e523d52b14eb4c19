/*
 * Abstract base for fill-in rows whose value is a single string in Content. It supplies the
 * required check, the shared error message and an init that does nothing, while subclasses map
 * Content to and from the customer DTOs.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{


    public abstract class BaseFillItem : NotificationObject, IFillinItem, IPotentialCustomerItem
    {
        public abstract void BackFillContent(PotentialCustomerUpdateDto updateCustome);

        public abstract Task CreateCustomer(PotentialCustomerDto createCustomer);

        private string _content;

        private bool _mustInput = true;

        public bool MustInput
        {
            get => _mustInput;
            set => SetProperty(ref _mustInput, value);
        }

        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public virtual string Tip { get; }


        public virtual string PlaceHolder { get; }

        public string CheckEmptyErrorMessage => Resource.PleaseInputMustInput;

        /// <summary>
        /// Passes when the row is optional or Content is non-empty. Whitespace-only text counts as
        /// filled, while null or an empty string fails when MustInput is true.
        /// </summary>
        public bool CheckFilled()
        {
            return !MustInput || (!string.IsNullOrEmpty(Content));
        }

        /// <summary>
        /// Null tells the form there is nothing to await for this row.
        /// </summary>
        public virtual Task InitAsync()
        {
            return null;
        }
    }
}
