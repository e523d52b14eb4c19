/*
 * Abstract row offering two checkable options, which subclasses label, wire to commands and map to
 * and from the customer DTOs. Validation only requires that one of the two options be checked when
 * the row is required.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class DoubleCheckItem : NotificationObject, IPotentialCustomerItem, ICOUPotItem
    {
        public abstract void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        public abstract Task CreateCustomer(PotentialCustomerDto createCustomer);

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.DoubleCheckOption;

        public virtual string CheckEmptyErrorMessage => Localizations.Resource.PleaseInputMustInput;

        public virtual string Tip { get; }

        public virtual ICommand FirstCheckCommand { get; }
        public virtual ICommand SecondCheckCommand { get; }

        public virtual object FirstCheckCommandParameter { get; }
        public virtual object SecondCheckCommandParameter { get; }

        /// <summary>
        /// Defaults to true, so a subclass must clear MustInput for the row to pass with neither
        /// option checked.
        /// </summary>
        private bool _mustInput = true;

        public bool MustInput
        {
            get => _mustInput;
            set => SetProperty(ref _mustInput, value);
        }

        public virtual string FirstText { get; }

        public virtual string SecondText { get; }

        private bool _firstChecked;

        public virtual bool FirstChecked
        {
            get => _firstChecked;
            set => SetProperty(ref _firstChecked, value);
        }

        private bool _secondChecked;

        public virtual bool SecondChecked
        {
            get => _secondChecked;
            set => SetProperty(ref _secondChecked, value);
        }

        /// <summary>
        /// Passes when the row is optional or either option is checked. For example, with MustInput
        /// true and both options unchecked it fails, and the form shows CheckEmptyErrorMessage.
        /// </summary>
        public bool CheckFilled()
        {
            return !MustInput || FirstChecked || SecondChecked;
        }

        /// <summary>
        /// Null means there is no init work; the form skips null tasks instead of awaiting them.
        /// </summary>
        public virtual Task InitAsync()
        {
            return null;
        }
    }
}
