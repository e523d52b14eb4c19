/*
 * Base for free-text customer form rows. It reports the Input item type and defaults the
 * placeholder to the localized input prompt. It clears the read-only flag, which AddCustomerItem
 * starts as true, so these rows are editable.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class AddCustomerInputItem : AddCustomerItem
    {
        public override AddCustomerItemType ItemType => AddCustomerItemType.Input;
        public virtual string PlaceHolder => Resource.PalceHolder_Please_Input;
        public virtual KeyboardExtesion KeyboardExtesion { get; }
        public virtual string UnitText { get; }

        public AddCustomerInputItem()
        {
            InputReadOnly = false;
        }
    }
}
