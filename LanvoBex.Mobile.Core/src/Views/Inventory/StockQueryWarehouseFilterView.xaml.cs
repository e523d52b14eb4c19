using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Widget;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// The stock query's 仓库 filter: one button per entry of WarehouseSource.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockQueryWarehouseFilterView : FilterContentLayout
    {
        public StockQueryWarehouseFilterView()
        {
            InitializeComponent();
        }
    }
}
