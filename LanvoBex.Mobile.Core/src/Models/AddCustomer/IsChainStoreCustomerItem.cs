/*
 * Yes/no row for the chain-store flag, stored in CustomerExt.IsChain. When the user changes the
 * value, the row updates itself and then tells the add-customer implementation, which can react,
 * for example by showing or hiding dependent rows.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class IsChainStoreCustomerItem : AddCutomerCheckItem
    {
        private readonly AddCustomerImpletation _implementation;

        public override string Tip => "是否连锁";

        public override string CheckedText => Resource.Yes;

        public override string UnCheckText => Resource.No;

        public IsChainStoreCustomerItem(AddCustomerImpletation implementation)
        {
            _implementation = implementation;
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if(customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }

            // The CustomerExt null check above lets this run on a fresh form.
            customerFormParam.CustomerExt.IsChain = IsChecked;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing CustomerExt or flag loads as "no".
            this.IsChecked = customerDetail.CustomerExt?.IsChain ?? false;
            RaisePropertyChanged(nameof(IsChecked));
        }

        private void ChangeIsChainStore(bool isChainStore)
        {
            IsChecked = isChainStore;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void OnCheckClick(bool itemChecked)
        {
            // A click on the value that is already set does nothing. Otherwise !IsChecked equals
            // itemChecked.
            if (itemChecked == IsChecked)
            {
                return;
            }

            ChangeIsChainStore(!IsChecked);
            // The implementation is told after IsChecked has been updated. A null implementation
            // is skipped.
            _implementation?.IsChainStoreChanged(IsChecked);
        }
    }
}
