/*
 * Template contract told when the customer's WM-customer flag changes.
 */
namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public interface ICustomerManageProertyTemplate
    {
        void ChangeIsWMCustomer(bool isWMCustomer);
    }
}
