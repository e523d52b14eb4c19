/*
 * Stands for a plain divider row in the add-customer form; it holds no data and reports only its
 * item type.
 */
namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class AddCustomerDividerItem : IAddItem<AddCustomerItemType>
    {
        public AddCustomerItemType ItemType => AddCustomerItemType.Divider;
    }
}
