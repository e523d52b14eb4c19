/*
 * A navigation page that exposes its root page's binding context when that context is a customer
 * list view model.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public class LandscapeCustomerListMasterPage : NavigationPage
    {
        public CustomerListViewModel CustomerListViewModel { get; }

        public LandscapeCustomerListMasterPage() : base()
        {
            // Stays null if there is no root page or its binding context is another type.
            CustomerListViewModel = RootPage?.BindingContext as CustomerListViewModel;
        }
    }
}
