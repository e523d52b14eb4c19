/*
 * Yes/no row for the N-type customer flag, stored in CustomerExt.IsDalviTorCust. Every change goes
 * through SetCheck, which also copies the value onto the parent control. Other parts of the form
 * can therefore read the flag from the parent.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class IsDalviTorCustomerItem : AddCutomerCheckItem
    {
        private IBusinessCustomerControl _parent;
        public override string Tip => "N型客户";

        public override string CheckedText => Resource.Yes;
        public override string UnCheckText => Resource.No;

        public IsDalviTorCustomerItem(AddCustomerImpletation impletation)
        {
            // The parent is taken once, at construction, so the implementation passed in must be
            // non-null with its Parent already set.
            _parent = impletation.Parent;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            var isDalviTorCust = customerDetail.CustomerExt?.IsDalviTorCust ?? false;
            SetCheck(isDalviTorCust);
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // CustomerExt must be non-null here; this row does not create it.
            customerFormParam.CustomerExt.IsDalviTorCust = IsChecked;
        }

        public void SetCheck(bool check)
        {
            IsChecked = check;
            // Copied before the change is raised, so the parent already holds the new value when
            // the view refreshes.
            _parent.IsDalviTorCustomer = check;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override void OnCheckClick(bool itemChecked)
        {
            if(itemChecked == IsChecked)
            {
                return;
            }

            SetCheck(itemChecked);
        }
    }
}
