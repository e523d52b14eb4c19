using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Sedos.Batch;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 产品服务
    /// </summary>
    public interface IProductService
    {

        /// <summary>
        /// 获取产品系列
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<ProductExtLineRetDto>> GetProductExtLinesAsync(ProductLineQueryCondition condition);

        /// <summary>
        /// 获取产品系列列表
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<ProductLineDto>> GetProductLinesAsync(ProductLineQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取车销产品系列列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<ProductExtLineRetDto>> GetVanSaleProductLinesAsync(ProductLineQueryCondition condition);

        /// <summary>
        /// 查询产品资料
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="condition"></param>
        /// <param name="index">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        Task<Tuple<long, List<ProductDto>>> GetProductsAsync(ProductQueryCondition condition, int index, int pageSize = 20, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="productIds">产品Ids</param>
        /// <param name="includeUnits">包含产品换算数据</param>
        /// <returns></returns>
        Task<List<ProductDto>> GetProductsAsync(List<long> productIds, bool includeUnits = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据配送机构Id获取仓库
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="isVanSale">是否车销仓，为null则都查出</param>
        /// <returns></returns>
        Task<List<WareHouseDto>> GetWarehousesAsync(long? distributorId = null, bool? isVanSale = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取可用余量
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="branchId"></param>
        /// <param name="productId"></param>
        /// <param name="warehouseId"></param>
        /// <param name="onlyVanSale"></param>
        /// <param name="orderId">销售单Id，传了则强制刷新库存</param>
        /// <returns></returns>
        Task<decimal> GetProductStockAsync(long distributorId, long companyId, long branchId, long productId, long warehouseId, bool onlyVanSale, long? orderId = null);

        /// <summary>
        /// 获取余量合计
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="branchId"></param>
        /// <param name="productId"></param>
        /// <param name="onlyVanSale"></param>
        /// <param name="orderId">销售单Id，传了则强制刷新库存</param>
        /// <returns></returns>
        Task<decimal> GetProductSumStockAsync(long distributorId, long companyId, long branchId, long productId, long? orderId = null, bool? onlyVanSale = null);

        /// <summary>
        /// 获取套装单品库存
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<ICStockBalTruthDto>> GetProductStockAsync(ICStockBalQueryCondition condition);

        /// <summary>
        /// 获取多个商品在各仓库的可用库存（不传仓库时为全部仓库）
        /// </summary>
        Task<List<(long ProductId, long warehouseId, decimal? QTY)>> GetProductStockExtAsync(long distributorId, long companyId, long branchId, List<long> productIds, long? warehouseId = null);

        /// <summary>
        /// 最近购买产品
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        Task<List<ProductDto>> GetRecentlyPurchaseAsync(long customerId);

        /// <summary>
        /// 车销调拨最近购买产品
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <returns></returns>
        Task<List<ProductDto>> GetRecentlyPurchaseOfVanTransferAsync(long companyId, long warehouseId);

        /// <summary>
        /// 收藏产品
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        Task SetFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto, bool state);

        /// <summary>
        /// 获取是否收藏
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="productIds">产品Id</param>
        /// <returns>Key：ProductId</returns>
        Task<Dictionary<long, bool>> GetFavoriteAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取默认仓库
        /// </summary>
        /// <param name="baseDataService"></param>
        /// <param name="compId"></param>
        /// <param name="distribustionId"></param>
        /// <param name="isVanSale">是否车销仓</param>
        /// <returns></returns>
        Task<WareHouseDto> GetDefaultWareHouseAsync(IBaseDataService baseDataService, long compId, long distribustionId, bool? isVanSale = null);

        /// <summary>
        /// 获取门店产品价格
        /// 强制从服务器查询
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="customerId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取门店某一产品价格
        /// 强制从服务器查询
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        Task<ProductPriceApplyItem> GetProductPriceAsync(long customerId, long productId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取最近价
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        Task<List<CompanyProdSalePriceLogQueryRetDto>> GetLastPriceAsync(long customerId,List<long> productIds);

        /// <summary>
        /// 获取仓库
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<WareHouseDto> GetWarehouseAsync(long id);

        /// <summary>
        /// 获取仓库库存
        /// </summary>
        /// <param name="distributionId"></param>
        /// <param name="isVanSale"></param>
        /// <returns></returns>
        IObservable<bool> FetchStockInfosWithWarehouseObservable(long distributionId, bool? isVanSale = true);

        /// <summary>
        /// Overload that takes the warehouse list from the caller instead of deriving it from the
        /// distributor. GetWarehouseIdsAsync can supply such a list. The distributor id travels
        /// with the ids, and the bool stream reports the outcome of the fetch rather than the stock
        /// data itself.
        /// </summary>
        IObservable<bool> FetchStockInfosWithWarehouseObservable(List<long> warehouseIds, long distributorId);

        /// <summary>
        /// 是否强制远程
        /// </summary>
        bool ForceRemote { get; }

        /// <summary>
        /// 重置缓存
        /// </summary>
        void ResetStockCache();
        /// <summary>
        /// 重置缓存
        /// </summary>
        void ClearCache();

        /// <summary>
        /// 清掉价格缓存
        /// </summary>
        void ClearPriceCache();

        /// <summary>
        /// 获取配送机构关联的仓
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="onlyVanSale"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<long>> GetWarehouseIdsAsync(long distributorId, bool? onlyVanSale = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询车销库存
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        Task<Dictionary<long,StockResultDto>> GetVanSaleStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds=null);

        /// <summary>
        /// 查询品牌列表
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="productLineId"></param>
        /// <returns></returns>
        Task<List<ProductBrandRetDto>> QueryBrandsAsync(long companyId, CancellationToken cancellationToken = default, params long[] productLineId);

        /// <summary>
        /// 是否toB的仓库
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> GetIsWarehouseTobAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取产品批次库存数据
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductBatchResultDto>> QueryProductBatchesAsync(ProductBatchRequestDto request,CancellationToken cancellationToken=default);

        /// <summary>
        /// 查询产品分销区位
        /// </summary>
        /// <param name="custId">门店</param>
        /// <param name="productIds">产品</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductDistributedItemDto>> GetDistributedAsync(long custId, List<long> productIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// productService
        /// </summary>
        /// <param name="query"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductCustomerUseFrequencyDto>> GetProductCustomerUseFrequencyAsync(CustomerUseFrequencyQueryDto query, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// productService
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="pageNumber"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task DownloadProductCustomerUseFrequencyAsync(long custId, int pageNumber = 1, CancellationToken cancellationToken = default);
        /// <summary>
        /// 能查询进销的动销组数据
        /// </summary>
        /// <param name="reqDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<MotivationProdsResDto>> GetFetchSkuByCustIdAsync(MotivationProdsReqDto reqDto, CancellationToken cancellationToken = default);
        /// <summary>
        /// productService
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<HotSellingProdResDto>> GetHotSellingProductsAsync(HotSellingProdReqDto dto, CancellationToken cancellationToken = default);
    }
}
