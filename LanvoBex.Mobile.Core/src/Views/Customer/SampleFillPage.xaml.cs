/*
 * Shows a sample-filling form for one customer, hands its data to a view model, and closes itself
 * when the view model reports a submit.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// 试料填写页面
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SampleFillPage : ContentPage
    {
        public SampleFillPage(long customerId, string customerName,string signinKey=null, BusinessCustomerType businessCustomerType = BusinessCustomerType.变更受理)
        {
            CustomerSampleFilleViewModel viewModel =
                new CustomerSampleFilleViewModel(customerId, signinKey, businessCustomerType);
            // Set before binding, so a submit from the view model pops this page off the
            // navigation stack.
            viewModel.SubmitCallback = SubmitCallback;
            BindingContext = viewModel;
            viewModel.CustomerName = customerName;
            // Runs after BindingContext is set, so the XAML bindings start out against the view
            // model.
            InitializeComponent();
        }

        private void SubmitCallback()
        {
            NavigationHelper.PopPageAsync();
        }
    }
}
