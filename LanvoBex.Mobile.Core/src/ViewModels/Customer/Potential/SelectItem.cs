/*
 * Abstract selection row with a select placeholder and the required-content check from
 * BaseFillItem. Subclasses supply SelectItemCommand and the mapping to and from the customer DTOs,
 * and Content holds the chosen value that the check tests.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class SelectItem : BaseFillItem, ICOUPotItem
    {
        public abstract override void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        public abstract override Task CreateCustomer(PotentialCustomerDto createCustomer);

        public override string PlaceHolder => Resource.PlaceHolder_Please_Select;

        public virtual ICommand SelectItemCommand { get; }

        /// <summary>
        /// Runs SelectItemCommand with a null parameter, or does nothing when a subclass provides
        /// none. A new Command is built on every read.
        /// </summary>
        public virtual ICommand NextIconCommand
        {
            get
            {
                return new Command(() => { SelectItemCommand?.Execute(null); });
            }
        }

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.Select;
    }
}
