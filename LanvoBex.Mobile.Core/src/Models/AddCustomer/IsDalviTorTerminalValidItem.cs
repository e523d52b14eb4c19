/*
 * Yes/no row for the enabled state, mapped to the customer-level IsValid flag instead of a
 * CustomerExt field. It starts checked, and every change goes through SetCheck so the view is
 * notified.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    //N型终端启用
    public class IsDalviTorTerminalValidItem : AddCutomerCheckItem
    {
        public override string Tip => "是否启用";

        public override string CheckedText => Resource.Yes;
        public override string UnCheckText => Resource.No;

        public IsDalviTorTerminalValidItem()
        {
            // New customers default to enabled until a loaded detail overrides the value.
            SetCheck(true);
        }

        public override void OnCheckClick(bool itemChecked)
        {
            if(IsChecked == itemChecked)
            {
                return;
            }

            SetCheck(itemChecked);
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            SetCheck(customerDetail.IsValid);
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.IsValid = IsChecked;
        }

        public void SetCheck(bool check)
        {
            IsChecked = check;
            RaisePropertyChanged(nameof(IsChecked));
        }
    }
}
