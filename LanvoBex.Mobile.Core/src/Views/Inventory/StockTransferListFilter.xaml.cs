/*
 * Code-behind for a XAML-compiled content view whose constructor only loads its markup-defined
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferListFilter : ContentView
    {
        public StockTransferListFilter()
        {
            // Builds the children declared in the paired XAML, so this view stays empty without
            // this call.
            InitializeComponent();
        }
    }
}
