/*
 * Shows the subsidiary customer list, and refreshes it whenever a SubsidiaryCustomerListViewModel
 * becomes its binding context, so the data loads without a separate call.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubsidiaryCustomerListView : ContentView
    {
        public SubsidiaryCustomerListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on every binding context change, so each newly assigned view model triggers
        /// its own refresh; other context types, or a null command, are ignored.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            (BindingContext as SubsidiaryCustomerListViewModel)?.RefreshCommand?.Execute(null);
        }
    }
}
