/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its XAML, compiled at build time.
 */
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SKUContentView : ContentView
    {
        public SKUContentView()
        {
            // Builds the elements declared in the XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
