/*
 * Swaps an incoming list view model for its ModelX as the view's binding context, then runs that
 * model's refresh command.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighSeasCustomerListView : ContentView
    {
        public HighSeasCustomerListView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.BindingContext is HighSeasCustomerListViewModel viewModel)
            {
                var modelX = viewModel.ModelX;
                // Reassigning re-enters this override, and the type check then fails unless ModelX
                // is itself this view model type.
                this.BindingContext = modelX;
                modelX.RefreshCommand?.Execute(null);
            }
        }

    }
}
