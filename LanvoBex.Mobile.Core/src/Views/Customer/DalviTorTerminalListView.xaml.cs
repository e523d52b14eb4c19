/*
 * Swaps an incoming terminal list view model for its ModelX as the view's binding context, then
 * asks that object to refresh.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DalviTorTerminalListView : ContentView
    {
        public DalviTorTerminalListView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.BindingContext is DalviTorTerminalListViewModel viewModel)
            {
                var viewModelX = viewModel.ModelX;
                // Assigning here re-enters this override with ModelX as the binding context before
                // the refresh below runs.
                BindingContext = viewModelX;
                // A null RefreshCommand skips the refresh.
                viewModelX.RefreshCommand?.Execute(null);
            }
        }
    }
}
