/*
 * Yes/no row for the condiments key-customer flag, stored in CustomerExt.IsCondimentsKeyCustomer.
 * It starts unchecked. Loading reads the flag, with a missing value counted as "no". Clicks flip
 * the value only when it differs from the current one, and saving creates CustomerExt if needed.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class IsKeyCustomersCondimentsItem : AddCutomerCheckItem
    {
        public override string Tip => "调味品重点客户";

        private AddCustomerImpletation impletation;
        public override string CheckedText => Resource.Yes;
        public override string UnCheckText => Resource.No;
        public IsKeyCustomersCondimentsItem(AddCustomerImpletation impletation)
        {
            this.impletation = impletation;
            // Initial value set without notification, since no view is bound yet.
            IsChecked = false;
        }

        void ChangeValue(bool value)
        {
            IsChecked = value;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if(customerFormParam.CustomerExt == null)
            {                                
                customerFormParam.CustomerExt = new Customerext();
            }

            customerFormParam.CustomerExt.IsCondimentsKeyCustomer = IsChecked;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A null CustomerExt or flag loads as false.
            this.IsChecked = customerDetail.CustomerExt?.IsCondimentsKeyCustomer ?? false;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void OnCheckClick(bool itemChecked)
        {
            // A click on the current value does nothing. Otherwise !IsChecked equals itemChecked,
            // so the toggle lands on the clicked value.
            if (itemChecked == IsChecked)
            {
                return;
            }

            ChangeValue(!IsChecked);
        }
    }
}
