using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The customer tab's map: the current list's customers as markers around the camera (its
    /// binding context is the tab's CustomerAMapViewModel); a tapped marker opens the customer.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerMapView : ContentView
    {
        public CustomerMapView()
        {
            InitializeComponent();
        }
    }
}
