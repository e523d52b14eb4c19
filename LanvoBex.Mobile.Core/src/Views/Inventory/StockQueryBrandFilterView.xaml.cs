using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Widget;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// The stock query's 品牌 filter: one button per entry of BrandsSource.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockQueryBrandFilterView : FilterContentLayout
    {
        public StockQueryBrandFilterView()
        {
            InitializeComponent();
        }
    }
}
