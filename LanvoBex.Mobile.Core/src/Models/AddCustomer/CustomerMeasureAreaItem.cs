/*
 * Optional numeric row for business area, stored as CustomerExt.BussArea. On save it creates
 * CustomerExt if it is missing. On load it skips details that have no CustomerExt.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerMeasureAreaItem : AddCustomerInputItem
    {
        public override string Tip => Resource.Area_Measure;

        public override Xamarin.Forms.Keyboard Keyboard => Xamarin.Forms.Keyboard.Numeric;

        public CustomerMeasureAreaItem()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // When CustomerExt is null, Content keeps its current value.
            if(customerDetail.CustomerExt != null)
            {
                Content = (customerDetail.CustomerExt.BussArea.ToString() ?? "");
                RaiseContentChanged();
            }
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if(customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }

            // Empty input leaves BussArea unchanged. Any other text goes through double.Parse,
            // which throws FormatException if the text is not a number in the current culture.
            if (!string.IsNullOrEmpty(Content))
            {
                customerFormParam.CustomerExt.BussArea = double.Parse(Content);
            }    
        }
    }
}
