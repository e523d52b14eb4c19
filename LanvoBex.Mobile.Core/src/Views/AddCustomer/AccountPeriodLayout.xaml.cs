/*
 * Code-behind for a compiled XAML content view that adds no behavior beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPeriodLayout : ContentView
    {
        
        public AccountPeriodLayout()
        {
            
            // Builds the view from its XAML; named elements stay null until this runs.
            InitializeComponent();

        }
    }
}
