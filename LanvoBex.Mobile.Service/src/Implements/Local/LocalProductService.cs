/*
 * Serves product, price, stock, warehouse and favourite queries from the local store through
 * ProductAppService, which is fetched from StoreRoom.Default once in the constructor. Most
 * overrides check ForceRemote first and, when it is set, hand the call unchanged to the inherited
 * ProductService implementation. Stock lookups read locally only for van-sale requests, and brand
 * and product-line lookups read locally only when no company id is given. Other calls go to the
 * base either way. Customer-use-frequency downloads combine both sides: the remote client is
 * queried from the last locally recorded pull time, and the results are written back to the store.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Local-first variant of ProductService that falls back to the inherited implementation when
    /// remote access is forced.
    /// </summary>
    public class LocalProductService : ProductService
    {
        /// <summary>
        /// Store-side service that answers every local branch below.
        /// </summary>
        private readonly ProductAppService _productService;

        public LocalProductService()
        {
            _productService = StoreRoom.Default.GetService<ProductAppService>();
        }

        /// <summary>
        /// Returns the total count together with one page of products.
        /// </summary>
        public override async Task<Tuple<long, List<ProductDto>>> GetProductsAsync(ProductQueryCondition condition, int index, int pageSize = 20, CancellationToken cancellationToken = default)
        {
            if (this.ForceRemote) return await base.GetProductsAsync(condition, index, pageSize, cancellationToken);
            return await _productService.GetEntitySetAsync(condition, index, pageSize, cancellationToken);
        }

        public override Task<List<ProductExtLineRetDto>> GetProductExtLinesAsync(ProductLineQueryCondition condition)
        {
            if (ForceRemote)
            {
                return base.GetProductExtLinesAsync(condition);
            }

            return _productService.GetProductLinesAsync(condition);
        }

        /// <summary>
        /// The local branch passes on includeUnits but not the cancellation token.
        /// </summary>
        public override Task<List<ProductDto>> GetProductsAsync(List<Int64> productIds, bool includeUnits = false, CancellationToken cancellationToken = default)
        {
            if (ForceRemote)
            {
                return base.GetProductsAsync(productIds, includeUnits, cancellationToken);
            }
            return _productService.GetEntitiesAsync(productIds, includeUnits);
        }

        public override Task<List<ProductDto>> GetRecentlyPurchaseAsync(Int64 customerId)
        {
            if (ForceRemote)
            {
                return base.GetRecentlyPurchaseAsync(customerId);
            }
            return _productService.GetRecentlyPurchaseAsync(customerId);
        }

        /// <summary>
        /// Hands the change to the base implementation without awaiting it, then awaits the local
        /// store write, so the local write does not wait for the base call to finish.
        /// </summary>
        public override async Task SetFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto, bool state)
        {
            base.SetFavoriteAsync(dto, state);
            await this._productService.SetFavoriteAsync(dto, state);
        }

        /// <summary>
        /// Produces one entry per requested id, true only when a matching favourite entity is valid
        /// and not marked Deleted, so ids with no entity map to false. A duplicate id just
        /// overwrites its own key, and an empty id list yields an empty dictionary. For example,
        /// ids [5, 7] with one valid, non-deleted entity for 5 give {5: true, 7: false}.
        /// </summary>
        public override async Task<Dictionary<long, bool>> GetFavoriteAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            var entities = await GetFavoriteEntitesAsync(userId, productIds, cancellationToken);
            Dictionary<long, bool> result = new Dictionary<long, bool>();
            foreach (var productId in productIds)
            {
                result[productId] = entities.Any(x => x.ProdId == productId && x.IsValid && x.State != EntityState.Deleted);
            }
            return result;
        }

        /// <summary>
        /// Source of the entities used by GetFavoriteAsync, local or remote according to
        /// ForceRemote.
        /// </summary>
        protected override Task<List<UserProductFavoriteEntity>> GetFavoriteEntitesAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            if (this.ForceRemote)
            {
                return base.GetFavoriteEntitesAsync(userId, productIds, cancellationToken);
            }
            return _productService.GetFavoriteAsync(userId, productIds, cancellationToken);
        }

        /// <summary>
        /// Reads locally only when remote is not forced and onlyVanSale is true, using the single
        /// given warehouse. Any other combination goes to the base with a default orderId.
        /// </summary>
        public override async Task<decimal> GetProductStockAsync(long distributorId, long companyId, long branchId, long productId, long warehouseId, bool onlyVanSale, long? orderId = default)
        {
            if (!this.ForceRemote & onlyVanSale)
            {
                var r = await GetProductStockLocalAsync(distributorId, companyId, productId, new List<long>() { warehouseId }, orderId);
                return r.Qty;
            }
            return await base.GetProductStockAsync(distributorId, companyId, branchId, productId, warehouseId, onlyVanSale, default);
        }

        /// <summary>
        /// onlyVanSale is nullable, so only an explicit true takes the local path. Null and false
        /// both go to the base implementation.
        /// </summary>
        public override async Task<decimal> GetProductSumStockAsync(long distributorId, long companyId, long branchId, long productId, long? orderId = default, bool? onlyVanSale = default)
        {
            if (!ForceRemote && onlyVanSale == true)
            {
                // Sums stock across the van-sale warehouses that GetWarehousesAsync returns for
                // this distributor.
                var warehouseIds = await GetWarehouseIdsAsync(distributorId, onlyVanSale);
                var local = await GetProductStockLocalAsync(distributorId, companyId, productId, warehouseIds, orderId);
                return local.Qty;
            }

            return await base.GetProductSumStockAsync(distributorId, companyId, branchId, productId, orderId);
        }

        /// <summary>
        /// Persists stock balances into the local store.
        /// </summary>
        protected override Task SaveStockInfosAsync(List<ICStockBalTruthDto> results)
        {
            return this._productService.SaveStockInfosAsync(results);
        }

        /// <summary>
        /// Returns a flag and the quantity from the store. The callers above use only Qty.
        /// </summary>
        private Task<(bool, decimal Qty)> GetProductStockLocalAsync(long distributorId, long companyId, long productId,
            List<long> wareHouseIds = null, long? orderId = default)
        {
            return _productService.GetProductStockLocalAsync(distributorId, companyId, productId, wareHouseIds, default);
        }

        /// <summary>
        /// Forwards to the attribute-aware overload with no attribute codes.
        /// </summary>
        public override Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            return GetProductPriceAsync(customerId, productIds, null, null, cancellationToken);
        }

        /// <summary>
        /// Any exception from either source, cancellation included, is swallowed and turns into an
        /// empty list, so callers cannot tell a failure from a product with no price.
        /// </summary>
        public override async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, string attributeCode1 = null, string attributeCode2 = null, CancellationToken cancellationToken = default)
        {
            try
            {
                if (ForceRemote)
                {
                    return await base.GetProductPriceAsync(customerId, productIds, attributeCode1, attributeCode2, cancellationToken);
                }

                return await this._productService.GetProductPriceAsync(customerId, productIds, attributeCode1, attributeCode2, cancellationToken);
            }
            catch
            {
                return new List<ProductPriceApplyItem>();
            }
        }

        public override async Task<ProductPriceApplyItem> GetProductPriceAsync(long customerId, long productId, CancellationToken cancellationToken = default)
        {
            var r = await GetProductPriceAsync(customerId, new List<long>() { productId }, cancellationToken);
            // Yields null when no price item came back, for example after a swallowed failure.
            return r.FirstOrDefault();
        }

        public override async Task<WareHouseDto> GetWarehouseAsync(long id)
        {
            if (ForceRemote)
            {
                return await base.GetWarehouseAsync(id);
            }

            return await _productService.GetWarehouseAsync(id);
        }

        public override async Task<List<WareHouseDto>> GetWarehousesAsync(long? distributorId = default, bool? onlyVanSale = default, CancellationToken cancellationToken = default)
        {
            if (ForceRemote)
            {
                return await base.GetWarehousesAsync(distributorId, onlyVanSale, cancellationToken);
            }

            return await _productService.GetWarehousesAsync(distributorId, onlyVanSale);
        }

        public override Task<List<long>> GetWarehouseIdsAsync(long distributorId, bool? onlyVanSale = default, CancellationToken cancellationToken = default)
        {
            // Projects the warehouse list to its ids. A null list stays null instead of becoming
            // empty.
            return GetWarehousesAsync(distributorId, onlyVanSale, cancellationToken).ContinueWith(task => task.Result?.Select(r => r.Id).ToList(), cancellationToken);
        }

        /// <summary>
        /// Always uses the base implementation, whatever ForceRemote says.
        /// </summary>
        public override Task<List<ProductDto>> GetRecentlyPurchaseOfVanTransferAsync(long companyId, long warehouseId)
        {
            return base.GetRecentlyPurchaseOfVanTransferAsync(companyId, warehouseId);
        }

        public override Task<Dictionary<long, StockResultDto>> GetVanSaleStockAsync(long distributorId, long companyId,
            long warehouseId, List<long> productIds = null)
        {
            if (ForceRemote)
            {
                return base.GetVanSaleStockAsync(distributorId, companyId, warehouseId, productIds);
            }
            // Returns stock keyed by product id for one van warehouse, read from the local store.
            return _productService.GetProductStockAsync(distributorId, companyId, warehouseId, productIds);
        }

        public override Task<List<ProductBrandRetDto>> QueryBrandsAsync(long companyId, CancellationToken cancellationToken = default, params long[] productLineId)
        {
            // Only a missing or non-positive company id is read locally. A real company id goes to
            // the base even when remote is not forced.
            if (companyId <= 0 && !ForceRemote)
            {
                return _productService.QueryBrandsAsync(productLineId, cancellationToken);
            }
            return base.QueryBrandsAsync(companyId, cancellationToken, productLineId);
        }

        /// <summary>
        /// 获取货品类别
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public override Task<List<ProductLineDto>> GetProductLinesAsync(ProductLineQueryCondition condition, CancellationToken cancellationToken = default)
        {
            // Like QueryBrandsAsync, only a non-positive CompanyId with remote not forced reads
            // the local category table. The cancellation token is not passed to the local call.
            if (condition.CompanyId <= 0 && !ForceRemote)
            {
                return _productService.GetProductLinesCategoryAsync(condition);
            }
            return base.GetProductLinesAsync(condition, cancellationToken);

        }

        /// <summary>
        /// 下载客户常用品
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="pageNumber"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DownloadProductCustomerUseFrequencyAsync(long custId, int pageNumber = 1, CancellationToken cancellationToken = default)
        {
            return base.DownloadProductCustomerUseFrequencyAsync(custId, pageNumber, cancellationToken);
        }

        /// <summary>
        /// Incremental pull of one customer's frequently used products. A customer id of 0 returns
        /// an empty list with no network call. Otherwise the remote query is filtered by the last
        /// locally recorded pull time, so only records modified since then are fetched, and these
        /// are then saved or updated locally. The save must come after the fetch so the stored pull
        /// time moves forward only with data that was actually received.
        /// </summary>
        protected async Task<List<ProductCustomerUseFrequencyDto>> DownloadProductCustomerUseFrequencyAsync(Int64 custId, LanvoBex.Mobile.Data.Request.Query.QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            if (custId == 0)
            {
                return new List<ProductCustomerUseFrequencyDto>();
            }

            var lastPullTime = await _productService.GetCustomerUseFrequencyLeastPullTimeAsync(custId, cancellationToken);
            var res = await Client.GetProductCustomerUseFrequencyAsync(new CustomerUseFrequencyQueryDto { CustIds = new List<long> { custId }, ModifyTime = lastPullTime }, pageParams, cancellationToken);
            // Unwraps the API response into the list of dtos before it is stored and returned.
            var dtos = this.HandleResponse(res);
            await _productService.SaveOrUpdateCustomerUseFrequencyAsync(dtos, cancellationToken);
            return dtos;
        }


        /// <summary>
        /// 获取配送品
        /// </summary>
        /// <param name="custId">客户ID</param>
        /// <param name="productIds">货品ID</param>
        /// <returns></returns>
        public override Task<List<ProductDistributedItemDto>> GetDistributedAsync(long custId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            // Always delegated to the base implementation.
            return base.GetDistributedAsync(custId, productIds, cancellationToken);
        }

        /// <summary>
        /// Getter-only auto-property with no initializer, and the constructor does not assign it,
        /// so in this class it reads false and every ForceRemote check above takes the local
        /// branch.
        /// </summary>
        public override bool ForceRemote { get; }
    }
}
