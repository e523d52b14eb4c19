using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// New, copied or edited stock transfer: the source and target warehouses, the products and
    /// quantities (kept in the cart while the page is open) and a remark. A copy is saved as a new
    /// transfer; an edit updates the transfer with Id.
    /// </summary>
    public class StockTransferEditViewModel : ViewModelBase
    {
        private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();
        private readonly IProductService _productService = DependencyService.Resolve<IProductService>();

        private string _title;
        private WareHouseDto _sourceWarehouse;
        private WareHouseDto _targetWarehouse;
        private string _remark;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public long Id { get; set; }

        public bool IsCopy { get; set; }

        /// <summary>
        /// The transfer being copied or edited; loaded by Id when the caller did not hand it over.
        /// </summary>
        public StockTransferInfoDto Detail { get; set; }

        public List<WareHouseDto> Warehouses { get; private set; } = new List<WareHouseDto>();

        public WareHouseDto SourceWarehouse
        {
            get => _sourceWarehouse;
            set
            {
                SetProperty(ref _sourceWarehouse, value);
                RaisePropertyChanged(nameof(SourceWarehouseName), nameof(TypeName));
            }
        }

        public WareHouseDto TargetWarehouse
        {
            get => _targetWarehouse;
            set
            {
                SetProperty(ref _targetWarehouse, value);
                RaisePropertyChanged(nameof(TargetWarehouseName), nameof(TypeName));
            }
        }

        public string SourceWarehouseName => SourceWarehouse?.Name;

        public string TargetWarehouseName => TargetWarehouse?.Name;

        /// <summary>
        /// "还货" from a transit warehouse to another type, otherwise "移库".
        /// </summary>
        public string TypeName => StockTransferHelper.GetTypeName(SourceWarehouse?.TypeCode, TargetWarehouse?.TypeCode);

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        public ObservableRangeCollection<StockTransferProductItemModel> Products { get; } = new ObservableRangeCollection<StockTransferProductItemModel>();

        public decimal TotalWeight => Products.Count == 0 ? 0 : Products.Sum(t => t.TotalWeight).Round(4);

        public decimal TotalQuantity => Products.Count == 0 ? 0 : Products.Sum(t => t.BaseUnitQuantity).Round(4);

        private CartService Cart => CartService.Current;

        public override async Task InitializeAsync(Action completedAction = null)
        {
            DialogService.ShowLoading();
            try
            {
                Warehouses = await _productService.GetWarehousesAsync() ?? new List<WareHouseDto>();
                if (Detail == null && Id > 0)
                {
                    Detail = await _inventoryService.GetStockTransferAsync(Id);
                }

                if (Detail != null)
                {
                    SourceWarehouse = Warehouses.FirstOrDefault(t => t.Id == Detail.SrcWareHouseId);
                    TargetWarehouse = Warehouses.FirstOrDefault(t => t.Id == Detail.DestWareHouseId);
                    Remark = Detail.Remark;
                    await Detail.UpdateCurrentCartAsync(null);
                }
                else
                {
                    Cart.Reset();
                }

                RefreshProducts();
                completedAction?.Invoke();
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            DialogService.HideLoading();
        }

        /// <summary>
        /// Rebuilds the product rows from the cart lines that hold a quantity.
        /// </summary>
        public void RefreshProducts()
        {
            var products = Cart.Items
                .Where(item => item.Units.Any(unit => unit.Quantity > 0))
                .Select(item => new StockTransferProductItemModel
                {
                    Id = item.ProductId,
                    Name = item.ProductName,
                    Code = item.ProductCode,
                    Barcode = item.BarCode,
                    PhotoUrl = item.PhotoPath,
                    MinUnitFactor = item.MinFactor,
                    Units = item.Units.Where(unit => unit.Quantity > 0).Select(unit => new StockTransferProductUnitModel
                    {
                        Id = unit.UnitId,
                        Name = unit.UnitName,
                        Type = unit.UnitType,
                        Quantity = unit.Quantity,
                        UnitFactor = unit.Factor == 0 ? 1 : unit.Factor,
                        WeightFactor = unit.WightFactor,
                        Weight = unit.TotalTon,
                    }).ToList(),
                    RemoveAction = Remove,
                }).ToList();
            Products.ReplaceRange(products);
            RaisePropertyChanged(nameof(TotalWeight), nameof(TotalQuantity));
        }

        private void Remove(StockTransferProductItemModel product)
        {
            foreach (var item in Cart.Items.Where(item => item.ProductId == product.Id))
            {
                Cart.Remove(item.ProductId, item.ItemType, item.BindType, item.AdditionalId);
            }
            RefreshProducts();
        }

        public ICommand PickSourceWarehouseCommand => new AsyncCommand(async () =>
        {
            var warehouse = await PickWarehouseAsync("移出仓库");
            if (warehouse == null || warehouse.Id == SourceWarehouse?.Id) return;
            // Products and stock belong to the source warehouse, so a new source empties them.
            if (Products.Count > 0 && !await DialogService.ConfirmAsync("更换移出仓库将清空已选产品，是否继续？"))
            {
                return;
            }
            Cart.Reset();
            RefreshProducts();
            SourceWarehouse = warehouse;
        });

        public ICommand PickTargetWarehouseCommand => new AsyncCommand(async () =>
        {
            var warehouse = await PickWarehouseAsync("移入仓库");
            if (warehouse != null)
            {
                TargetWarehouse = warehouse;
            }
        });

        private async Task<WareHouseDto> PickWarehouseAsync(string title)
        {
            var names = Warehouses.Select(t => t.Name).ToArray();
            var name = await DialogService.ActionSheetAsync(title, "取消", null, null, names);
            return Warehouses.FirstOrDefault(t => t.Name == name);
        }

        public ICommand AddProductCommand => new AsyncCommand(async () =>
        {
            if (SourceWarehouse == null)
            {
                DialogService.Toast("请先选择移出仓库");
                return;
            }
            var page = new StockTransferProductListPage(SourceWarehouse.Id, SourceWarehouse.Name, SourceWarehouse.TypeCode,
                SourceWarehouse.CompanyId ?? CurrentUserCompanyId, SourceWarehouse.DistributorId);
            page.DisposedAction = () =>
            {
                RefreshProducts();
                return Task.CompletedTask;
            };
            await NavigationHelper.PushPageAsync(() => page);
        });

        /// <summary>
        /// The message that stops saving, or null when the transfer can be saved.
        /// </summary>
        public string Validate()
        {
            if (SourceWarehouse == null) return "请选择移出仓库";
            if (TargetWarehouse == null) return "请选择移入仓库";
            if (SourceWarehouse.Id == TargetWarehouse.Id) return "移出仓库和移入仓库不能相同";
            if (Products.Count == 0) return "请添加移库产品";
            return null;
        }

        /// <summary>
        /// The request that saves the transfer: one detail line per product unit with a quantity.
        /// </summary>
        public StockTransferEditDto CreateRequest()
        {
            return new StockTransferEditDto
            {
                Id = IsCopy ? 0 : Id,
                CompanyId = SourceWarehouse.CompanyId ?? CurrentUserCompanyId,
                DistributorId = SourceWarehouse.DistributorId,
                DoBillDate = DateTime.Now,
                SrcWareHouseId = SourceWarehouse.Id,
                DestWareHouseId = TargetWarehouse.Id,
                Remark = Remark,
                Details = Products.SelectMany(product => product.Units.Select(unit => new StockTransferDetailDto
                {
                    ProdId = product.Id,
                    ProdCode = product.Code,
                    ProdName = product.Name,
                    ProdMinBarCode = product.Barcode,
                    UnitId = unit.Id,
                    UnitName = unit.Name,
                    UnitType = unit.Type,
                    Quantity = unit.Quantity,
                    MinFactor = product.MinUnitFactor,
                    MinUnitQty = (int)Math.Round(unit.Quantity / unit.UnitFactor * product.MinUnitFactor, 0),
                    Weight = unit.Weight,
                    WgtFactor = unit.WeightFactor,
                })).ToList(),
            };
        }

        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            var message = Validate();
            if (message != null)
            {
                await DialogService.AlertAsync(message);
                return;
            }

            DialogService.ShowLoading("正在提交，请稍候...");
            try
            {
                var request = CreateRequest();
                var id = request.Id > 0
                    ? await _inventoryService.UpdateStockTransferAsync(request)
                    : await _inventoryService.CreateStockTransferAsync(request);
                DialogService.HideLoading();
                Cart.Reset();
                EventBus.Current.SendStockTransferChanged(this, id, "Update");
                DialogService.Toast("提交成功");
                await NavigationHelper.PopPageAsync();
                await NavigationHelper.PushPageAsync(() => new StockTransferDetailPage(id));
            }
            catch (Exception e)
            {
                DialogService.HideLoading();
                await DialogService.AlertAsync(GetMessageForHttpException(e));
            }
        });
    }
}
