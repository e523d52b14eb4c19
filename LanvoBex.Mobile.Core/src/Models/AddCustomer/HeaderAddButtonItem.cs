/*
 * Base for section rows that show a title, an add button and a list of child items. Every member
 * returns its default unless a subclass overrides it.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class HeaderAddButtonItem : CsWithCustomerControlItem<AddCustomerItemType>
    {
        public override AddCustomerItemType ItemType => AddCustomerItemType.ConsumptionSuject;

        public virtual string Title { get; }

        public virtual ICommand AddButtonCommand { get; }

        public virtual System.Collections.IEnumerable ChildItemsSource { get; }
    }

}
