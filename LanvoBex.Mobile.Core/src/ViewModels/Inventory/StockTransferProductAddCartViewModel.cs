/*
 * Loads one product for a full-screen van-transfer cart popup, lets the user set a quantity per
 * unit, and writes those quantities into the shared cart. InitializeAsync must run before
 * SubmitCommand. It fills Product, fetching it by Id if none was given, then the favorite flag,
 * the stock and the display fields. If a cart entry already exists, its display fields are used
 * instead of the product's. It then builds Units from the product's units, and each unit's
 * ChangeAction rebuilds the PickedQuantity summary. SubmitCommand writes every unit into a new or
 * existing cart item and saves it. CollectCommand toggles the favorite on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.Sedo;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Stores;
using Polly;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 车销移库元素层级全屏购物车
    /// </summary>
    public class StockTransferProductAddCartViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved once per view model instance from the Xamarin DependencyService.
        /// </summary>
        private readonly IProductService _productService =
            DependencyService.Resolve<IProductService>();
        private string _name;
        private string _barcode;
        private string _photoPath;
        private string _baseUnitName;
        private bool _isFavorite;
        private decimal _stock;
        private string _pickedQuantity;
        /// <summary>
        /// 创建订单项时需要的Id，如果产品搜索的没有传PickId就为创建的SkuId，如果传了就是PickId
        /// </summary>
        internal long Id { get; set; }
        /// <summary>
        /// 仓库Id
        /// </summary>
        internal long WarehouseId { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        internal long DistributorId { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        internal long CompanyId { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        /// <summary>
        /// 最小单位条码显示
        /// </summary>
        public string Barcode
        {
            get => _barcode;
            set => SetProperty(ref _barcode, value);
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string PhotoPath
        {
            get => _photoPath;
            set => SetProperty(ref _photoPath, value);
        }
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }
        /// <summary>
        /// 最小单位
        /// </summary>
        public string BaseUnitName
        {
            get => _baseUnitName;
            set => SetProperty(ref _baseUnitName, value);
        }
        /// <summary>
        /// 库存值
        /// </summary>
        public decimal Stock
        {
            get => _stock;
            set => SetProperty(ref _stock, value);
        }
        /// <summary>
        /// 已选数量
        /// </summary>
        public string PickedQuantity
        {
            get => _pickedQuantity;
            set => SetProperty(ref _pickedQuantity, value);
        }
        /// <summary>
        /// 最小单位的库存值
        /// </summary>
        private decimal MinUnitStock { get; set; }

        /// <summary>
        /// 提交之后的回调
        /// </summary>
        public Action SubmitAction { get; set; }

        /// <summary>
        /// 购物车元素
        /// </summary>
        private CartItem CartItem { get; set; }
        /// <summary>
        /// 产品Dto
        /// </summary>
        internal ProductDto Product { get; set; }

        /// <summary>
        /// 购物车
        /// </summary>
        private CartService Cart => CartService.Current;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="completedAction"></param>
        /// <returns></returns>
        public override async Task InitializeAsync(Action completedAction = null)
        {
            #region 数据初始化

            // Product may already be set by the caller, and only when it is absent is it fetched
            // by Id. If the fetch returns nothing, a toast is shown, the popup is closed and no
            // other field is filled.
            if (Product == null)
            {
                var products = await _productService.GetProductsAsync(new List<long> { Id }, true);
                if (products == null || products.Count < 1)
                {
                    DialogService.Toast("获取产品信息失败");
                    await NavigationHelper.PopPopupAsync();
                    return;
                }
                Product = products[0];
            }

            //是否收藏
            var favoriteResult =
                await _productService.GetFavoriteAsync(CurrentUserId, new List<long> { Id });
            // Reads the flag for this product's Id from the map returned for the one-element Id
            // list.
            IsFavorite = favoriteResult[Id];
            //产品库存表
            var stock = await _productService.GetProductStockAsync(DistributorId, CompanyId, 0, Id, WarehouseId, false);
            // The returned figure is kept as stock in minimum units, before it is converted to the
            // displayed base-unit stock.
            MinUnitStock = stock;
            //基础单位库存
            Stock = MinUnitStock / Product.MinFactor;
            // Looks for an existing van-transfer cart line for this Id. When one is found, its
            // stock is refreshed and its name, barcode, photo and unit win over the product's
            // values.
            CartItem = Cart.Find(Id, OrderItemType.VanTransfer, SedoProductBindType.All, 0);
            if (CartItem != null)
            {
                CartItem.Stock = Stock;
                Name = CartItem.ProductName;
                Barcode = CartItem.BarCode;
                PhotoPath = CartItem.PhotoPath;
                BaseUnitName = CartItem.BaseUnit;
            }
            else
            {
                // Ensure is given a not-blank check with Product.Name as the alternative, so a
                // blank SimpleName falls back to the full name.
                Name = Product.SimpleName.Ensure(value => !string.IsNullOrWhiteSpace(value), Product.Name);
                Barcode = Product.MinBarCode;
                PhotoPath = Product.PhotoPathUrl;
                BaseUnitName = Product.BaseUnit;
            }
            //添加循环，装UnitViewModel
            foreach (var productUnitItemDto in Product.Units)
            {
                // Skips a base unit whose factor is 1 or equal to MinFactor, so it is not offered
                // as its own entry. A base unit with factor 1 is skipped, while a base unit with
                // factor 6 and MinFactor 12 is kept.
                if (productUnitItemDto.UnitType == UnitTypeEnum.BaseUnit && (productUnitItemDto.UnitFactor == decimal.One || productUnitItemDto.UnitFactor == Product.MinFactor))
                {
                    continue;
                }

                // Quantity is prefilled from the existing cart line's unit with the same UnitId,
                // or zero when there is no cart line or no such unit.
                var item = new ProductUnitViewModel(productUnitItemDto)
                {
                    MinFactor = Product.MinFactor,
                    MinUnitName = Product.MinUnitName,
                    AuxFactor = Product.AuxFactor,
                    WightFactor = Product.WgtFactor,
                    Quantity = CartItem?[productUnitItemDto.UnitId]?.Quantity ?? decimal.Zero,
                    ChangeAction = UnitChangeAction,
                };
                Units.Add(item);
            }
            // Builds the initial summary once all units are in place, because per-unit changes
            // only arrive through ChangeAction afterwards.
            CalculateTotalQuantity();

            #endregion

        }

        /// <summary>
        /// 单位集合
        /// </summary>
        public ObservableRangeCollection<ProductUnitViewModel> Units { get; } = new ObservableRangeCollection<ProductUnitViewModel>();

        /// <summary>
        /// 单位改变的回调
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="changeType"></param>
        private void UnitChangeAction(ProductUnitViewModel unit, ChangeType changeType)
        {
            CalculateTotalQuantity();
        }

        /// <summary>
        /// 统计已选数量
        /// </summary>
        private void CalculateTotalQuantity()
        {
            // Lists every unit, zero quantities included, sorted by UnitType and joined by spaces.
            // Units of 2 Box and 0 Bottle give "2Box 0Bottle".
            PickedQuantity = Units?.OrderBy(t => t.UnitType).Select(unit => $"{unit.Quantity}{unit.Name}").Splice(" ");
        }

        /// <summary>
        /// 提交命令
        /// </summary>
        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            // A new cart item is built from Product only when InitializeAsync found no existing
            // line, so Product must be set before submitting.
            CartItem ??= CartItem.FromProduct(Product, OrderItemType.VanTransfer);
            foreach (var item in Units)
            {
                // Each unit is stored under its Id, which replaces any earlier entry for that
                // unit, including entries with zero quantity.
                CartItem[item.Id] = new CartItemUnit
                {
                    UnitId = item.Id,
                    Factor = item.Factor,
                    Quantity = item.Quantity,
                    MinFactor = item.MinFactor,
                    AuxFactor = item.AuxFactor,
                    UnitName = item.Name,
                    UnitType = item.UnitType,
                    WightFactor = item.WightFactor,
                    MinUnitName = item.MinUnitName
                };
            }

            // Saves the line to the shared cart under this distributor with the van-transfer item
            // type, after all units are written.
            Cart.AddOrUpdateItem(CartItem, 0, DistributorId, OrderItemType.VanTransfer);

            // Runs after the cart update so that the caller sees the saved state.
            SubmitAction?.Invoke();
        });

        /// <summary>
        /// 收藏命令
        /// </summary>
        public ICommand CollectCommand => new AsyncCommand(async () =>
        {
            // The second delegate handles failure. Its message is chosen from IsFavorite, which is
            // still unflipped at that point, so "取消收藏失败" shows when removing a favorite fails.
            await Proxy.GuardAsync(async () =>
            {
                var des = new UserProductFavoritesCreateOrUpdateDto
                {
                    UserId = CurrentUserId,
                    ProdId = Id,
                    CompanyId = CompanyId,
                    IsValid = !IsFavorite
                };
                // Both the DTO's IsValid and the flag argument carry the new state, the opposite
                // of the current IsFavorite.
                await _productService.SetFavoriteAsync(des, !IsFavorite);
                // The local flag is flipped only after the service call has completed.
                IsFavorite = !IsFavorite;
            }, async _ =>
            {
                var desc = IsFavorite ? "取消收藏失败" : "收藏失败";
                DialogService.Toast(desc);
                await Task.CompletedTask;
            });
        });
    }
}
