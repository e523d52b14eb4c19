/*
 * A free-text add-customer field for the main business. It is optional by default, becomes
 * required when ChangeIsWMCustomer receives true, and notifies the UI of that change. The value is
 * loaded from CustomerFbExt.MainBusiness and written back there. The extension object is created
 * when missing.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class PrimaryBusiness : AddCustomerInputItem
    {
        public override string Tip => "主营业务";

        public PrimaryBusiness()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {            
            this.MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A null customer or extension object sets Content to null.
            Content = customerDetail?.CustomerFbExt?.MainBusiness;
            RaiseContentChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerFbExt == null)
            {
                customerFormParam.CustomerFbExt = new CustomerFbExtDto();
            }

            customerFormParam.CustomerFbExt.MainBusiness = Content;
        }
    }
}
