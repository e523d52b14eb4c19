/*
 * Required text row mapped directly to the customer's Name field on load and save.
 * ChangeIsWMCustomer makes it required only for that customer kind and raises a notification so
 * the required marker refreshes.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerNameItem : AddCustomerInputItem
    {
        public override string Tip => Resource.Customer_Name;

        public CustomerNameItem()
        {
            MustInput = true;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            this.MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // Overwrites the content even when Name is null.
            Content = customerDetail.Name;
            RaiseContentChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.Name = this.Content;
        }
    }
}
