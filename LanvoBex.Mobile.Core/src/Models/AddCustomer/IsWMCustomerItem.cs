/*
 * Yes/no row for the WM flag, kept on the customer-level IsWelnoto field. Only a user click
 * informs the add-customer implementation through IsWmCutomerChanged. ChangeIsWMCustomer and
 * CustomerDetailBack only update the row and the view.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Yes/No switch for the WM customer flag, stored as IsWelnoto and checked by default for new
    /// customers.
    /// </summary>
    public class IsWMCustomerItem : AddCutomerCheckItem
    {
        private AddCustomerImpletation impletation;
        public override string CheckedText => Resource.Yes;
        public override string UnCheckText => Resource.No;
        public override string Tip => Resource.Customer_Is_WM;

        public IsWMCustomerItem(AddCustomerImpletation impletation)
        {
            this.impletation = impletation;
            // Set directly in the constructor; no notification is raised.
            IsChecked = true;
        }

        /// <summary>
        /// Public, so other code can set the flag without triggering IsWmCutomerChanged.
        /// </summary>
        public void ChangeIsWMCustomer(bool isWMCustomer)
        {
            IsChecked = isWMCustomer;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.IsWelnoto = IsChecked;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            this.IsChecked = customerDetail.IsWelnoto;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void OnCheckClick(bool itemChecked)
        {
            if (itemChecked == IsChecked)
            {
                return;
            }

            ChangeIsWMCustomer(!IsChecked);
            // The implementation receives the value after the change and must be non-null, since
            // it is called without a check.
            impletation.IsWmCutomerChanged(IsChecked);
        }
    }
}
