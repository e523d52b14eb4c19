/*
 * Builds a Xamarin.Forms content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFilterLayout : ContentView
    {
        public SedoFilterLayout()
        {
            // Creates the child elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
