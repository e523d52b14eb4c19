/*
 * Builds the sales order creation page and picks its view model from the customer type.
 * FbCreateViewModel serves every type other than FoodBeverage and C, and CpCreateViewModel, given
 * a CreatOrderConfig, serves those two.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreatePage : BasePage
    {
        public CreatePage(bool isLocal, long? customerId = null, bool isSubsidiaryCustomer = false, BusinessCustomerType customerType = default)
        {
            if (customerType != BusinessCustomerType.FoodBeverage && customerType != BusinessCustomerType.C)
            {
                var viewModel = new FbCreateViewModel(isLocal, customerId, isSubsidiaryCustomer);
                BindingContext = viewModel;
            }
            else
            {
                // On this branch only the customer id and type reach the view model, through the
                // config; isSubsidiaryCustomer is not passed on.
                var config = new CreatOrderConfig {CustomerId = customerId, CustomerType = customerType};
                var viewModel = new CpCreateViewModel(isLocal, config);
                BindingContext = viewModel;
            }

            // BindingContext is set before the XAML loads, so bindings created here already
            // resolve against the chosen view model.
            InitializeComponent();
        }
    }
}
