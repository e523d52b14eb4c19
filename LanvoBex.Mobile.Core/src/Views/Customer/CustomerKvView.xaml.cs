/*
 * Compiled XAML content view that reloads its data whenever its binding context is set to a
 * CustomerKvViewModel, by running that view model's refresh command.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvView : ContentView
    {
        public CustomerKvView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // A context of another type, or a null RefreshCommand, skips the refresh without
            // error.
            base.OnBindingContextChanged();

            (BindingContext as CustomerKvViewModel)?.RefreshCommand?.Execute(null);
        }
    }
}
