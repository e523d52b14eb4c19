/*
 * Optional text row for the customer abbreviation. On save it is written to the extension's
 * PinCode field.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerAbbItem : AddCustomerInputItem
    {
        public override string Tip => Resource.Customer_Abb;

        public CustomerAbbItem()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // Without an extension, the current content is left as it is rather than cleared.
            if (customerDetail.CustomerExt != null)
            {
                Content = customerDetail.GetAbbName();
                RaiseContentChanged();
            }
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // The extension is created only when it is missing, so values that other rows put
            // there are kept.
            if (customerFormParam.CustomerExt == null) customerFormParam.CustomerExt = new Customerext();
            customerFormParam.CustomerExt.PinCode = this.Content;
        }
    }
}
