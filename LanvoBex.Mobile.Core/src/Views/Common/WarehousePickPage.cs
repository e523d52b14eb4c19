using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// Pick popup of the warehouses of a distributor and branch, with the product's stock in each
    /// when a product is given.
    /// </summary>
    public class WarehousePickPage : DataPickPage
    {
        private readonly WarehousePickViewModel _viewmodel = new WarehousePickViewModel();

        public WarehousePickPage()
        {
            Title = "选择仓库";
            BindingContext = _viewmodel;
            Content = PickListLayout.Create(Title, nameof(WarehousePickViewModel.Items), nameof(WarehousePickItemModel.Name), nameof(WarehousePickItemModel.Code),
                _viewmodel.SelectCommand, _viewmodel.CloseCommand);
            _viewmodel.SelectCallback = item => OnSelected(new DataPickResult(item.Id, item.Name, item.Code));
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

        public void SetCondition(long distributorId, long companyId, long branchId, bool? isVanSale)
        {
            _viewmodel.DistributorId = distributorId;
            _viewmodel.CompanyId = companyId;
            _viewmodel.BranchId = branchId;
            _viewmodel.IsVanSale = isVanSale;
        }

        /// <summary>
        /// The product whose stock is shown, its factor and base unit, the warehouse it came from and
        /// the quantity the order already holds there.
        /// </summary>
        public void SetProductInfo(long productId, decimal minFactor, string baseUnit, long originalWarehouseId, decimal usedStock)
        {
            _viewmodel.ProductId = productId;
            _viewmodel.MinFactor = minFactor;
            _viewmodel.BaseUnit = baseUnit;
            _viewmodel.OriginalId = originalWarehouseId;
            _viewmodel.ExtraMinStock = usedStock;
        }
    }
}
