/*
 * Code-behind for a Grid-based view whose layout comes from its XAML, compiled at build time.
 */
using LanvoBex.Mobile.Core.Views.VisitActive;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
        public CustomerVisitActiveListView()
        {
            // Builds the children declared in the XAML; without it the grid stays empty.
            InitializeComponent();
        }
    }
}
