/*
 * A Xamarin.Forms content view whose layout is compiled from XAML at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinanceLayout : ContentView
    {
        public FinanceLayout()
        {
            // Builds the view's child controls; they do not exist before this call.
            InitializeComponent();
        }
    }
}
