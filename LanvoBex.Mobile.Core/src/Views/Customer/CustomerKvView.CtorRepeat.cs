/*
 * Code-behind for a Xamarin.Forms view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvView : ContentView
    {
        public CustomerKvView()
        {
            // Builds the elements declared in the XAML, so it must run before they are used.
            InitializeComponent();
        }
    }
}
