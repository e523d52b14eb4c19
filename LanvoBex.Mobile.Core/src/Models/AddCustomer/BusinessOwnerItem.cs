/*
 * Optional text row for the owner name, which is stored in the customer's extension record.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class BusinessOwnerItem : AddCustomerInputItem
    {
        public override string Tip => "酒店业主方";

        public BusinessOwnerItem()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        { }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing detail or extension gives null content instead of an exception.
            Content = customerDetail?.CustomerExt?.OwerName;
            RaiseContentChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // The extension is created only when it is absent, so fields that other rows already
            // wrote to it survive.
            if (customerFormParam.CustomerExt == null) customerFormParam.CustomerExt = new Data.Shared.Customer.Customerext();
            customerFormParam.CustomerExt.OwerName = this.Content;
        }
    }
}
