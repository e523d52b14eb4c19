/*
 * Base for yes/no rows in the add-customer form. The view binds to CheckCommand and passes a
 * string; the command parses it and hands the bool to OnCheckClick, which subclasses override to
 * update IsChecked and related state.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class AddCutomerCheckItem : CsWithCustomerControlItem<AddCustomerItemType>
    {
        public virtual string Tip { get; }
        public virtual bool IsChecked { get; set; }
        public virtual string CheckedText { get; }
        public virtual string UnCheckText { get; }

        public virtual string ModelTypeCode { get; }

        public override AddCustomerItemType ItemType => AddCustomerItemType.Check;

        /// <summary>
        /// A new Command is built on each read. The parameter must be a string that bool.Parse
        /// accepts ("True"/"False", any case); any other value throws.
        /// </summary>
        public ICommand CheckCommand => new Command((itemChecked) =>
           {
                    OnCheckClick(bool.Parse(itemChecked as string));
            });

        public virtual void OnCheckClick(bool itemChecked)
        {
        }
    }
}
