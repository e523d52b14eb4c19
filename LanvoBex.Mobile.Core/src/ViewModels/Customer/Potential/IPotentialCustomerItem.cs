using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    /// <summary>
    /// One section of the potential customer form.
    /// </summary>
    public interface IPotentialCustomerItem
    {
        /// <summary>
        /// Fills the section from an existing customer when editing.
        /// </summary>
        void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        /// <summary>
        /// Copies the section's input into the customer being created.
        /// </summary>
        Task CreateCustomer(PotentialCustomerDto createCustomer);

        /// <summary>
        /// True when every required value is filled; otherwise show CheckEmptyErrorMessage.
        /// </summary>
        bool CheckFilled();

        Task InitAsync();

        string CheckEmptyErrorMessage { get; }
    }
}
