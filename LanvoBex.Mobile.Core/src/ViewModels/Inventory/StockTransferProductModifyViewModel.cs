/*
 * Lets the user enter quantities per unit of one product for a stock transfer and writes them into
 * the shared cart. InitializeAsync must run first. It loads the warehouse type, the product
 * (unless a caller already set Product), the favorite flag and the stock. It then takes the
 * display fields from an existing cart entry or from the product, and builds the unit rows. Each
 * unit row calls back on change to rebuild the PickedQuantity text. SubmitCommand copies the rows
 * into a cart item and hands it to CartService. CollectCommand flips the favorite flag on the
 * server.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class StockTransferProductModifyViewModel : ViewModelBase
    {
        private readonly IProductService _productService = DependencyService.Resolve<IProductService>();

        private string _name;

        private string _barcode;

        private string _photoPath;

        private string _baseUnitName;

        private bool _isFavorite;

        private decimal _stock;

        /// <summary>
        /// Display text summarising the picked quantities, not a number; it is rebuilt by
        /// CalculateTotalQuantity.
        /// </summary>
        private string _pickedQuantity;

        internal long Id { get; set; }

        internal long WarehouseId { get; set; }

        internal string WarehouseType { get; set; }

        internal long DistributorId { get; set; }

        internal long CompanyId { get; set; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Barcode
        {
            get => _barcode;
            set => SetProperty(ref _barcode, value);
        }

        public string PhotoPath
        {
            get => _photoPath;
            set => SetProperty(ref _photoPath, value);
        }

        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }

        public string BaseUnitName
        {
            get => _baseUnitName;
            set => SetProperty(ref _baseUnitName, value);
        }

        public decimal Stock
        {
            get => _stock;
            set => SetProperty(ref _stock, value);
        }

        public string PickedQuantity
        {
            get => _pickedQuantity;
            set => SetProperty(ref _pickedQuantity, value);
        }

        /// <summary>
        /// Stock exactly as returned by the service; Stock is derived from it by dividing by
        /// Product.MinFactor.
        /// </summary>
        private decimal MinUnitStock { get; set; }

        public Action SubmitAction { get; set; }

        public ObservableRangeCollection<ProductUnitViewModel> Units { get; } = new ObservableRangeCollection<ProductUnitViewModel>();

        /// <summary>
        /// Null until InitializeAsync finds an entry in the cart, or until SubmitCommand creates
        /// one.
        /// </summary>
        private CartItem CartItem { get; set; }

        /// <summary>
        /// A caller may set this before InitializeAsync; the product fetch then does not run.
        /// </summary>
        internal ProductDto Product { get; set; }

        private CartService Cart => CartService.Current;

        public override async Task InitializeAsync(Action completedAction = null)
        {
            var warehouse = await _productService.GetWarehouseAsync(WarehouseId);
            // A null warehouse leaves WarehouseType as an empty string rather than null.
            WarehouseType = warehouse?.TypeCode ?? string.Empty;
            if (Product == null)
            {
                var products = await _productService.GetProductsAsync(new List<long> { Id }, true);
                // A null or empty result shows a toast, closes the popup and returns early, so
                // Units stays empty and nothing below runs.
                if (products == null || products.Count < 1)
                {
                    DialogService.Toast("获取产品信息失败");
                    await NavigationHelper.PopPopupAsync();
                    return;
                }
                Product = products[0];
            }

            var favorites = await _productService.GetFavoriteAsync(CurrentUserId, new List<long> { Id });
            // The favorites result is indexed by this product's Id.
            IsFavorite = favorites[Id];
            var stock = await _productService.GetProductStockAsync(DistributorId, CompanyId, 0, Id, WarehouseId, true);
            MinUnitStock = stock;
            // For example, 120 returned by the stock call with a MinFactor of 12 gives Stock 10.
            Stock = MinUnitStock / Product.MinFactor;
            // Looks for an entry for this product under the stock-transfer item type, so earlier
            // picks can be shown again.
            CartItem = Cart.Find(Id, OrderItemType.StockTransferProduct, Data.Enums.SedoProductBindType.All);

            if (CartItem != null)
            {
                // An existing cart entry gets the fresh stock, and its stored names and paths are
                // shown instead of the product's.
                CartItem.Stock = Stock;
                Name = CartItem.ProductName;
                Barcode = CartItem.BarCode;
                PhotoPath = CartItem.PhotoPath;
                BaseUnitName = CartItem.BaseUnit;
            }
            else
            {
                // Ensure is given a not-blank check and Product.Name as the alternative to
                // SimpleName.
                Name = Product.SimpleName.Ensure(value => !string.IsNullOrWhiteSpace(value), Product.Name);
                Barcode = Product.MinBarCode;
                PhotoPath = Product.PhotoPathUrl;
                BaseUnitName = Product.BaseUnit;
            }

            foreach (var item in Product.Units)
            {
                // An aux unit whose factor is 1 or equals MinFactor gets no row, so it never
                // appears in PickedQuantity or in the cart. For example, with MinFactor 12, an aux
                // unit with factor 12 is skipped and one with factor 6 is kept.
                if (item.UnitType == UnitTypeEnum.AuxUnit && (item.UnitFactor == decimal.One || item.UnitFactor == Product.MinFactor))
                {
                    continue;
                }

                // Quantity is filled from the cart entry's line for this unit Id, and is 0 when
                // there is no entry or no line.
                var unit = new ProductUnitViewModel(item)
                {
                    MinFactor = Product.MinFactor,
                    MinUnitName = Product.MinUnitName,
                    AuxFactor = Product.AuxFactor,
                    WightFactor = Product.WgtFactor,
                    Quantity = CartItem?[item.UnitId]?.Quantity ?? 0
                };
                unit.ChangeAction = UnitChangeAction;
                Units.Add(unit);
            }

            // Runs once after the rows are built, so quantities restored from the cart show up
            // before any edit.
            CalculateTotalQuantity();
        }

        private void UnitChangeAction(ProductUnitViewModel unit, ChangeType obj)
        {
            CalculateTotalQuantity();
        }

        private void CalculateTotalQuantity()
        {
            // Sorts the rows by UnitType and joins each quantity and name with a space, e.g. "2box
            // 3bottle". Rows with quantity 0 are included.
            PickedQuantity = Units?.OrderBy(t => t.UnitType).Select(unit => $"{unit.Quantity}{unit.Name}").Splice(" ");
        }

        /// <summary>
        /// Each read of this property creates a new AsyncCommand.
        /// </summary>
        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            if (CartItem == null)
            {
                CartItem = CartItem.FromProduct(Product, OrderItemType.StockTransferProduct);
            }

            // 没有填写任何盘点数量
            var count = Units.Sum(unit => unit.Quantity / unit.Factor);
            // count sums Quantity / Factor over the rows. For example, 2 at factor 1 plus 6 at
            // factor 12 gives 2.5. A total of zero or less stops here, before the cart is changed.
            if (count <= 0)
            {
                await DialogService.AlertAsync("已选数量不能为0");
                return;
            }

            // Every row, including those at zero, overwrites the cart item's line for its unit Id.
            foreach (var unit in Units)
            {
                CartItem[unit.Id] = new CartItemUnit
                {
                    UnitId = unit.Id,
                    Factor = unit.Factor,
                    Quantity = unit.Quantity,
                    MinFactor = unit.MinFactor,
                    AuxFactor = unit.AuxFactor,
                    UnitName = unit.Name,
                    UnitType = unit.UnitType,
                    WightFactor = unit.WightFactor,
                    MinUnitName = unit.MinUnitName,
                };
            }
            // The cart is updated before SubmitAction runs, so the callback sees the saved item.
            Cart.AddOrUpdateItem(cartItem: CartItem, distributorId: DistributorId, checkEntryType: OrderItemType.StockTransferProduct);
            SubmitAction?.Invoke();
        });

        public ICommand CollectCommand => new AsyncCommand(async () =>
        {
            await Proxy.GuardAsync(async () =>
            {
                var model = new UserProductFavoritesCreateOrUpdateDto
                {
                    UserId = CurrentUserId,
                    ProdId = Id,
                    CompanyId = CompanyId,
                    IsValid = !IsFavorite
                };
                // The server gets the negated state. The local flag flips only after the call
                // returns, so on failure it keeps its old value and the message below matches it.
                await _productService.SetFavoriteAsync(model, !IsFavorite);
                IsFavorite = !IsFavorite;
            }, async exception =>
            {
                var text = IsFavorite ? "取消收藏失败" : "收藏失败";
                DialogService.Toast(text);
                await Task.CompletedTask;
            });
        });
    }

    /// <summary>
    /// Holds one unit line of a transfer detail. Both constructors map the same fields from two DTO
    /// types. WeightFactor falls back to 1 when it is null. UnitFactor comes from the dto.Units
    /// entry with the same UnitId, and is 1 when that list is null or has no match.
    /// </summary>
    public class StockTransferProductUnitModel : NotificationObject
    {
         public StockTransferProductUnitModel() { }

        public StockTransferProductUnitModel(StockTransferDetailDto dto) : this()
        {
            Id = dto.UnitId;
            Name = dto.UnitName;
            Type = dto.UnitType;
            WeightFactor = dto.WgtFactor ?? 1;
            Quantity = dto.Quantity;
            MinUnitQuantity = dto.MinUnitQty;
            Weight = dto.Weight;
            UnitFactor = dto.Units?.FirstOrDefault(t => t.UnitId == dto.UnitId)?.UnitFactor ?? 1;
        }
        public StockTransferProductUnitModel(StockTransferStandardDetailDto dto) : this()
        {
            Id = dto.UnitId;
            Name = dto.UnitName;
            Type = dto.UnitType;
            WeightFactor = dto.WgtFactor ?? 1;
            Quantity = dto.Quantity;
            MinUnitQuantity = dto.MinUnitQty;
            Weight = dto.Weight;
            UnitFactor = dto.Units?.FirstOrDefault(t => t.UnitId == dto.UnitId)?.UnitFactor ?? 1;
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public UnitTypeEnum Type { get; set; }

        public decimal Quantity { get; set; }

        public decimal MinUnitQuantity { get; set; }

        public decimal UnitFactor { get; set; }

        public decimal WeightFactor { get; set; }

        public decimal Weight { get; set; }
    }
}
