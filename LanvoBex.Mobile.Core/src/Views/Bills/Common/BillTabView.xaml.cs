/*
 * Grid whose layout is declared in its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillTabView : Grid
    {
        public BillTabView()
        {
            // Builds the XAML children; without it the grid stays empty.
            InitializeComponent();
        }
    }
}
