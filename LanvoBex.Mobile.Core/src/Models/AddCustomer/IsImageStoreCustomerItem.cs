/*
 * Yes/no row for the image-store flag, stored in CustomerExt.IsImageStore. It starts unchecked.
 * Loading reads the flag, with a missing value counted as "no". Clicks flip the value only when it
 * differs from the current one, and saving creates CustomerExt if needed.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class IsImageStoreCustomerItem : AddCutomerCheckItem
    {
        public override string Tip =>"星海形象店";

        private AddCustomerImpletation impletation;
        public override string CheckedText => Resource.Yes;
        public override string UnCheckText => Resource.No;
        public IsImageStoreCustomerItem(AddCustomerImpletation impletation)
        {
            this.impletation = impletation;
            // Set directly in the constructor, where no notification is needed.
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

            customerFormParam.CustomerExt.IsImageStore = IsChecked;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing CustomerExt or flag loads as "no".
            IsChecked = customerDetail.CustomerExt?.IsImageStore ?? false;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void OnCheckClick(bool itemChecked)
        {
            // Repeated clicks on the current value are ignored. Otherwise !IsChecked equals
            // itemChecked.
            if (itemChecked == IsChecked)
            {
                return;
            }

            ChangeValue(!IsChecked);
        }
    }
}
