/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalesmanLayout : ContentView
    {
        public SalesmanLayout()
        {
            // Creates the children declared in XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
