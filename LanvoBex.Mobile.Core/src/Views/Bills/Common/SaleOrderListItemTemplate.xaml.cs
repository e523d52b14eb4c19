using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    /// <summary>
    /// The rows of the pre-sale order list: an order, or the load-more row at the end of a day.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaleOrderListItemTemplate : BaseBillListTemplate
    {
        public SaleOrderListItemTemplate()
        {
            InitializeComponent();
        }
    }
}
