/*
 * Code-behind for a compiled XAML page: it hands a customer's id and name on as one tuple and sets
 * the view model's business type, DRINK unless another is given.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FillCustomerActivePage
    {
        public FillCustomerActivePage(long customerId, string customerName, BusinessCustomerType businessCustomerType = BusinessCustomerType.DRINK)
        {
            OnPageCreateCommandParameter = (customerId, customerName);

            InitializeComponent();

            // Done after InitializeComponent, since that call is what assigns XAML-named fields
            // such as viewModel.
            viewModel.BusinessType = businessCustomerType;
        }
    }
}
