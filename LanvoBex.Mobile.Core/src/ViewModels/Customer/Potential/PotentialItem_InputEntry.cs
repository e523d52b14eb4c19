/*
 * Single-line text entry rows. InputEntryItem tags the row as InputEntry with a generic
 * placeholder. CustomerName binds the customer's name: it is back-filled from CustName when
 * editing and written to Name on submit.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class InputEntryItem : BaseFillItem, ICOUPotItem
    {
        public abstract override void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        public abstract override Task CreateCustomer(PotentialCustomerDto createCustomer);

        public override string PlaceHolder => Resource.PalceHolder_Please_Input;

        public virtual string UnitText { get; }

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.InputEntry;
    }

    /// <summary>
    /// Required by default through BaseFillItem, so an empty name blocks submission with the shared
    /// error message.
    /// </summary>
    public class CustomerName : InputEntryItem
    {
        public override string Tip => Resource.Customer_Name;

        public override string PlaceHolder => Resource.PlcaeHolderCustomerName;

        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            Content = updateCustomer.CustName;
        }

        /// <summary>
        /// A plain synchronous copy, returned as an already completed task.
        /// </summary>
        public override Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.Name = Content;
            return Task.CompletedTask;
        }
    }
}
