/*
 * Builds a toolbar page for one customer by loading its XAML markup, then passing the customer id
 * to the bound view model's Init.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighSeasCustomerDetailPage : ToolbarPage
    {
        public HighSeasCustomerDetailPage(long customerId)
        {
            // Must run before the cast below, which expects BindingContext to hold a
            // HighSeasCustomerDetailViewModel once the markup has loaded.
            InitializeComponent();

            ((HighSeasCustomerDetailViewModel)this.BindingContext).Init(customerId);
        }
    }
}
