/*
 * Builds a customer's competing-product page: the customer's name and id go into the page-create
 * parameter as one tuple, and the business type goes to the view model.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompetingProductListPage : ToolbarPage
    {
        public CompetingProductListPage(string customerName, long customerId, BusinessCustomerType businessCustomerType = default)
        {
            OnPageCreateCommandParameter = (customerName, customerId);
            InitializeComponent();
            // This runs after InitializeComponent; an omitted argument passes the enum's default
            // value.
            viewModel.BusinessType = businessCustomerType;
        }
    }
}
