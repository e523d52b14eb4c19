/*
 * Builds the purchase creation page and picks its view model from the customer type, setting it as
 * the binding context before the markup loads.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class CreatePage : BasePage
    {
        public CreatePage(bool isLocal, long? customerId = null, bool isSubsidiaryCusotmer = false, BusinessCustomerType customerType = BusinessCustomerType.None)
        {
            // Only intermediary and store customers use CpCreateViewModel; every other type,
            // including the default None, takes the else branch, which is the only one that passes
            // isSubsidiaryCusotmer.
            if (customerType == BusinessCustomerType.IntermediaryCustomer || customerType == BusinessCustomerType.StoreCustomer)
            {
                var config = new CreatOrderConfig
                {
                    CustomerId = customerId,
                    CustomerType = customerType,
                };

                var viewModel = new CpCreateViewModel(isLocal, config);

                BindingContext = viewModel;
            }
            else
            {
                var viewModel = new FbCreateViewModel(isLocal, customerId, isSubsidiaryCusotmer);

                BindingContext = viewModel;
            }

            // Runs after BindingContext is set, so bindings created from the markup already see
            // the chosen view model.
            InitializeComponent();
        }
    }
}
