/*
 * Contract that exposes a business customer's type, whether it is in update mode, and a settable
 * DalviTor flag.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface IBusinessCustomerControl
    {
        BusinessCustomerType CustomerType { get; }

        bool IsUpdatedMode { get; }

        bool IsDalviTorCustomer { get; set; }
    }
}
