/*
 * Code-behind for a content view whose XAML is compiled at build time and loaded on construction.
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
            // Creates the controls declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
