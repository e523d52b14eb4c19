/*
 * Builds a Xamarin.Forms content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighSeasCustomerListView : ContentView
    {
        public HighSeasCustomerListView()
        {
            // Builds the XAML-defined children; named elements stay null before this call.
            InitializeComponent();
        }
    }
}
