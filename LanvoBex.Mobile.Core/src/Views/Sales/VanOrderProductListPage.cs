using LanvoBex.Mobile.Core.ViewModels.Bills.VanOrder;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    /// <summary>
    /// The product list of a van-sale order (the van's own stock).
    /// </summary>
    public class VanOrderProductListPage : ProductListBasePage<VanOrderProductListViewModel>
    {
        public VanOrderProductListPage(bool isLocal, bool isModal = false,
            OrderItemType type = OrderItemType.Product,
            BillConfig billConfig = null) : base(isLocal, isModal, type, billConfig)
        {
            ViewModel = new VanOrderProductListViewModel();
        }
    }
}
