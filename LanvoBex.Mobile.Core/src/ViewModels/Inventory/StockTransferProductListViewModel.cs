/*
 * Adapts the shared product list to van transfer for one warehouse, company and distributor. The
 * constructor fixes the item type and picks the order type from the warehouse type. A warehouse
 * type of "6" also turns on the available-stock check and stock filtering in both query builders.
 * Products become van-transfer item models, and the first three categories are favorites, recent
 * transfers and all. The summary is the cart's total tonnage. Submitting only closes the page,
 * because the items are already held in the shared cart. Opening a product logs a tracking event
 * and pushes a detail page set up with the same ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Request.Bills;
using System.Diagnostics.CodeAnalysis;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using Newtonsoft.Json;
using Acr.UserDialogs;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Core.Views.Inventory;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 车销移库列表
    /// </summary>
    public class StockTransferProductListViewModel : ProductListBaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="warehouseId"></param>
        /// <param name="warehouseName"></param>
        /// <param name="warehouseType"></param>
        /// <param name="companyId"></param>
        /// <param name="distributorId"></param>
        public StockTransferProductListViewModel(long warehouseId, string warehouseName, string warehouseType, long companyId, long distributorId)
        {
            WarehouseId = warehouseId;
            WarehouseName = warehouseName;
            WarehouseType = warehouseType;
            DistributorId = distributorId;
            CompanyId = companyId;
            // Marks the list as shown modally for the base view model.
            IsModal = true;
            // Cart lookups and updates for this list use the van-transfer item type, as in the
            // add-cart popup.
            ItemType = OrderItemType.VanTransfer;
            // Warehouse type "6" selects BorrowsTransferStock, and any other type selects
            // VehicleOverload.
            OrderType = OrderType = warehouseType == "6" ? OrderTypeEnum.BorrowsTransferStock : OrderTypeEnum.VehicleOverload;
        }

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName { get; }
        /// <summary>
        /// 仓库类型
        /// </summary>
        public string WarehouseType { get; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title => "选择产品";

        /// <summary>
        /// 总吨数
        /// </summary>
        public decimal TotalTon => Cart.Items.Sum(r => r.TotalTon);

        /// <summary>
        /// 是否进行可用库存校验
        /// </summary>
        public override bool IsRequiredValidStock => WarehouseType == "6";

        /// <summary>
        /// 统计总价
        /// </summary>
        protected override void CalculateTotalPriceAsync()
        {
            // Despite its name, this override only announces a change to TotalTon, which is summed
            // over all cart items each time it is read.
            RaisePropertyChanged(nameof(TotalTon));
        }

        /// <summary>
        /// 构建产品查询条件
        /// </summary>
        /// <param name="searchGlobal">是否全局查询</param>
        /// <param name="pageNumber">页码，从1开始</param>
        /// <param name="barCode">搜索的是产品条码</param>
        /// <returns></returns>
        protected override ProductQueryCondition GenerateQueryCondition(bool searchGlobal, int pageNumber, string barCode = null)
        {
            // Starts from the base condition and narrows it to this warehouse and company.
            var condition = base.GenerateQueryCondition(searchGlobal, pageNumber, barCode);
            condition.WarehouseIds = new List<long> { WarehouseId };
            condition.CompanyId = CompanyId;
            // Results are filtered by stock only for warehouse type "6", matching
            // IsRequiredValidStock.
            condition.FilterStock = WarehouseType == "6";
            return condition;
        }

        /// <summary>
        /// 获取最近采购的产品集合
        /// </summary>
        /// <returns></returns>
        protected override Task<List<ProductDto>> GetRecentlyPurchaseAsync()
        {
            // The recent list comes from past van transfers for this company and warehouse, rather
            // than from purchases.
            return ProductService.GetRecentlyPurchaseOfVanTransferAsync(CompanyId, WarehouseId);
        }

        /// <summary>
        /// 构建商品线谈搜索条件
        /// </summary>
        /// <returns></returns>
        protected override ProductLineQueryCondition GenerateProductLineQueryCondition()
        {
            // Uses the same warehouse, company and stock-filter rules as GenerateQueryCondition,
            // so product-line browsing and search agree.
            var condition = base.GenerateProductLineQueryCondition();
            condition.WarehouseIds = new List<long> { WarehouseId };
            condition.CompanyId = CompanyId;
            condition.FilterStock = WarehouseType == "6";
            return condition;
        }
        /// <summary>
        /// 转换产品的dto为ViewModel
        /// </summary>
        /// <param name="productDto"></param>
        /// <returns></returns>
        protected override BaseProductItemModel ConvertProductModel(ProductDto productDto)
            => new VanTransferItemViewModel(this, productDto);

        /// <summary>
        /// 获取首位分类
        /// </summary>
        /// <returns></returns>
        protected override ProductCategoryDto[] GetPresetCategory()
        {
            // These preset categories are identified by the descriptions of their CategoryCode
            // values, and the order of the array is the order shown.
            return new[]
            {
                new ProductCategoryDto{Name = "收藏", Code = CategoryCode.Favorite.GetDescription()},
                new ProductCategoryDto{Name = "最近移库", Code = CategoryCode.Recently.GetDescription()},
                new ProductCategoryDto{Name = "全部", Code = CategoryCode.All.GetDescription()},
            };
        }


        /// <summary>
        /// 提交购物车
        /// </summary>
        /// <returns></returns>
        protected override async Task SubmitAsync()
        {
            // Nothing is posted here, because the selected items are already in the shared cart.
            await NavigationHelper.PopPageAsync();
        }

        /// <summary>
        /// 打开详情页面
        /// </summary>
        /// <param name="id"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        protected override async Task GotoProductDetailPageAsync(long id, BaseProductItemModel model)
        {
            // Records which product was opened from the van-transfer screen before navigating.
            EventTrack.New("Open-ProductDetailPage")
                      .Property("Source", "车销移库")
                      .Property("ProductId", id)
                      .Property("ProductName", model.Name)
                      .Track();
            await NavigationHelper.PushPageAsync(() => new ProductDetailPage<StockTransferProductDetailViewModel>(id, model, vm =>
            {
                // The detail view model receives the same ids, which it passes on to the add-cart
                // popup, and its Module is set to "VanTransfer".
                vm.WarehouseId = WarehouseId;
                vm.DistributorId = DistributorId;
                vm.CompanyId = CompanyId;
                vm.Module = "VanTransfer";
            }));
        }
    }
}
