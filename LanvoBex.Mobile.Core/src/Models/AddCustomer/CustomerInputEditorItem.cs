/*
 * Base for multi-line text rows; it adds a required MaxEms limit and the InputEditor item type.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class CustomerInputEditorItem : AddCustomerInputItem
    {
        public abstract int MaxEms { get;}

        public override AddCustomerItemType ItemType => AddCustomerItemType.InputEditor;
    }

}
