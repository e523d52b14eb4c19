/*
 * Code-behind for a build-time compiled XAML view, whose constructor just builds the markup on top
 * of FilterContentLayout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Widget;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockQueryProductLineFilterView : FilterContentLayout
    {
        public StockQueryProductLineFilterView()
        {
            // Named XAML elements stay null until InitializeComponent runs.
            InitializeComponent();
        }
    }
}
