/*
 * Abstract base for form items that pass the customer detail in and out: both data hooks do
 * nothing and CheckInput returns true, so a subclass supplies ItemType and overrides only the
 * hooks it needs.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class CsWithCustomerControlItem<TType> : NotificationObject, IAddItem<TType>, ICustomerTemplate
    {
        public abstract TType ItemType { get; }
        public virtual string ErrorInputMessage { get; set; }
        public virtual void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            
        }

        public virtual void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
           
        }

        public virtual bool CheckInput()
        {
            return true;
        }
    }
}
