/*
 * Caches product stock, prices, warehouses and product-line lookups in memory, on top of the local
 * product service. Most read overrides build a string key from their ids and return a cached hit.
 * On a miss they await the base call and store its result, so repeated calls with the same key
 * skip the base. Bulk stock and price queries refresh the same caches that the single lookups
 * read, and saving stock infos evicts the affected van-sale entries. ClearCache and
 * ResetStockCache empty the dictionaries.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Concurrent;
using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Common.Seedwork;
using LanvoBex.Mobile.Data.Request.Product;
using System.Linq;

namespace LanvoBex.Mobile.Core.Services.DataImplement
{
    public class AppProductService : LocalProductService
    {
        public override async Task<System.Decimal> GetProductStockAsync(
          long distributorId,
          long companyId,
          long branchId,
          long productId,
          long warehouseId,
          bool onlyVanSale,
          long? orderId = null)
        {
            // The key leaves out branchId and orderId, so calls that differ only in those share
            // one cached value. For example, company 5, distributor 3, warehouse 2 and product 9
            // with onlyVanSale false give "5_3_2_9_0".
            string key = this.ConvertToKey(companyId, distributorId, warehouseId, productId, (onlyVanSale ? 1L : 0L));
            if (this._stockCache.TryGetValue(key, out decimal stock))
                return stock;
            // On a miss the base result is stored by indexer. If two calls miss at the same time,
            // both call the base and the later write wins.
            decimal productStockAsync = await base.GetProductStockAsync(distributorId, companyId, branchId, productId, warehouseId, onlyVanSale, orderId);
            this._stockCache[key] = productStockAsync;
            return productStockAsync;
        }

        public override async Task<List<ProductExtLineRetDto>> GetProductExtLinesAsync(
          ProductLineQueryCondition condition)
        {
            // Results are kept per query condition in an LRU cache constructed with 10. A null
            // from the base is stored but reads back as null, so that condition is fetched again
            // next time.
            List<ProductExtLineRetDto> result = this._productLineCache.Get(condition);
            if (result == null)
            {
                result = await base.GetProductExtLinesAsync(condition);
                this._productLineCache.Add(condition, result);
            }
            return result;
        }

        protected override async Task SaveStockInfosAsync(List<ICStockBalTruthDto> results)
        {
            // The base save runs first. The evictions below then make the next read of those
            // entries go back to the base.
            await base.SaveStockInfosAsync(results);
            if (results != null)
            {
                foreach (ICStockBalTruthDto icStockBalTruthDto in results)
                {
                    // Only the van-sale (flag 1) stock entry of each saved row is evicted; the
                    // entry with flag 0 for the same ids stays cached.
                    string key = this.ConvertToKey(icStockBalTruthDto.CompanyId, icStockBalTruthDto.DistributorId, icStockBalTruthDto.WarehouseId, icStockBalTruthDto.ProdId, 1L);
                    if (this._stockCache.ContainsKey(key))
                    {
                        this._stockCache.TryRemove(key, out _);
                    }
                    // This key uses the order distributor, company, product, flag, which is the
                    // order GetProductSumStockAsync builds. It therefore matches the van-sale sum
                    // entry for the row.
                    key = this.ConvertToKey(icStockBalTruthDto.DistributorId, icStockBalTruthDto.CompanyId, icStockBalTruthDto.ProdId, 1L);
                    if (this._sumStockCache.ContainsKey(key))
                    {
                        this._sumStockCache.TryRemove(key, out _);
                    }
                }
            }
        }

        public override async Task<List<ICStockBalTruthDto>> GetProductStockAsync(ICStockBalQueryCondition condition)
        {
            List<ICStockBalTruthDto> productStockAsync = await base.GetProductStockAsync(condition);
            foreach (ICStockBalTruthDto icStockBalTruthDto in productStockAsync)
            {
                // The key has the same five parts the single-product lookup builds, with the
                // flag 0 of its remote (not van-sale) path. A missing usable quantity is
                // cached as 0.
                string key = this.ConvertToKey(icStockBalTruthDto.CompanyId, icStockBalTruthDto.DistributorId, icStockBalTruthDto.WarehouseId, icStockBalTruthDto.ProdId, 0L);
                // Any older value is replaced, so the next single lookup with flag 0 sees this
                // query's quantity.
                if (this._stockCache.ContainsKey(key))
                {
                    this._stockCache.TryRemove(key, out _);
                }
                this._stockCache[key] = icStockBalTruthDto.UsableQty.GetValueOrDefault();
            }
            return productStockAsync;
        }

        public override async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(
          long customerId,
          List<long> productIds,
          System.Threading.CancellationToken cancellationToken = default)
        {
            List<ProductPriceApplyItem> source = await base.GetProductPriceAsync(customerId, productIds, cancellationToken);
            // A null list is returned as is and nothing is cached.
            if (source != null)
            {
                foreach (ProductPriceApplyItem product in source)
                {
                    // Each item is stored under the customer_product key that the single-product
                    // overload reads, so a bulk query prefills those lookups. For example,
                    // customer 12 and product 40 give "12_40".
                    string key = this.ConvertToKey(customerId, product.ProdId);
                    if (this._priceCache.ContainsKey(key))
                    {
                        this._priceCache.TryRemove(key, out _);
                    }
                    this._priceCache[key] = product;
                }
            }
            return source;
        }

        public override async Task<ProductPriceApplyItem> GetProductPriceAsync(
          long customerId,
          long productId,
          System.Threading.CancellationToken cancellationToken = default)
        {
            string key = this.ConvertToKey(customerId, productId);
            ProductPriceApplyItem productPriceAsync;
            if (this._priceCache.TryGetValue(key, out productPriceAsync))
                return productPriceAsync;
            ProductPriceApplyItem productAsync = await base.GetProductPriceAsync(customerId, productId, cancellationToken);
            // A null price from the base is cached too. TryGetValue then returns that null without
            // calling the base again until the cache is cleared.
            this._priceCache[key] = productAsync;
            return productAsync;
        }

        public override async Task<WareHouseDto> GetDefaultWareHouseAsync(
          IBaseDataService baseDataService,
          long compId,
          long distributionId,
          bool? isVanSale = null)
        {
            long[] ids = new long[3];
            ids[0] = compId;
            ids[1] = distributionId;
            // Null and false both map to 0, so they share one cache entry.
            ids[2] = isVanSale == true ? 1L : 0L;
            string key = this.ConvertToKey(ids);
            WareHouseDto warehouse;
            if (this._defaultWarehouseCache.TryGetValue(key, out warehouse))
                return warehouse;
            WareHouseDto nullableDefaultWarehouseAsync = null;
            // The base default is asked for only when not van-sale. For van sale, or when the base
            // gives null, the first warehouse of the distributor's list from GetWarehousesAsync is
            // used.
            if (!isVanSale.HasValue || !isVanSale.Value)
                nullableDefaultWarehouseAsync = await base.GetDefaultWareHouseAsync(baseDataService, compId, distributionId, isVanSale);
            if (nullableDefaultWarehouseAsync == null)
            {
                List<WareHouseDto> source = await this.GetWarehousesAsync(distributionId, isVanSale);
                nullableDefaultWarehouseAsync = source != null ? source.FirstOrDefault<WareHouseDto>() : null;
            }
            // A null result is cached as well and returned on later calls until ClearCache.
            this._defaultWarehouseCache[key] = nullableDefaultWarehouseAsync;
            return nullableDefaultWarehouseAsync;
        }

        public override async Task<WareHouseDto> GetWarehouseAsync(long id)
        {
            // Keyed by warehouse id; a null from the base is cached and returned by later calls.
            if (this._wareHouseCache.ContainsKey(id))
                return this._wareHouseCache[id];
            WareHouseDto warehouseAsync = await base.GetWarehouseAsync(id);
            this._wareHouseCache[id] = warehouseAsync;
            return warehouseAsync;
        }

        public override async Task<List<WareHouseDto>> GetWarehousesAsync(
          long? distributorId = null,
          bool? onlyVanSale = null,
          System.Threading.CancellationToken cancellationToken = default)
        {
            int vanSaleKey;
            if (onlyVanSale.HasValue)
            {
                vanSaleKey = onlyVanSale.GetValueOrDefault() ? 1 : 0;
            }
            else
            {
                // int.MaxValue marks an unset filter so it cannot collide with 0 or 1. For
                // example, distributor 7 with no filter gives "7_2147483647". A null distributorId
                // becomes 0 and shares the key of distributor 0.
                vanSaleKey = int.MaxValue;
            }
            string key = this.ConvertToKey(distributorId.GetValueOrDefault(), (long)vanSaleKey);
            if (this._distributorWareHouseCache.ContainsKey(key))
                return this._distributorWareHouseCache[key];
            List<WareHouseDto> warehousesAsync = await base.GetWarehousesAsync(distributorId, onlyVanSale, cancellationToken);
            // TryAdd keeps whichever list was stored first if another call filled the key
            // meanwhile, but this call still returns its own list.
            this._distributorWareHouseCache.TryAdd(key, warehousesAsync);
            return warehousesAsync;
        }

        public override IObservable<bool> FetchStockInfosWithWarehouseObservable(
          long distributorId,
          bool? isVanSale)
        {
            // Passes straight through to the base with no caching.
            return base.FetchStockInfosWithWarehouseObservable(distributorId, isVanSale);
        }

        public override async Task<System.Decimal> GetProductSumStockAsync(
          long distributorId,
          long companyId,
          long branchId,
          long productId,
          long? orderId = null,
          bool? onlyVanSale = null)
        {
            // The key leaves out branchId and orderId, and a null or false onlyVanSale gives flag
            // 0. For example, distributor 3, company 5 and product 9 with true give "3_5_9_1".
            long[] ids = new long[4]
            {
                distributorId,
                companyId,
                productId,
                onlyVanSale == true ? 1L : 0L
            };
            string key = this.ConvertToKey(ids);
            decimal productSumStockAsync;
            if (this._sumStockCache.TryGetValue(key, out productSumStockAsync))
                return productSumStockAsync;
            decimal sumStockAsync = await base.GetProductSumStockAsync(distributorId, companyId, branchId, productId, orderId, onlyVanSale);
            this._sumStockCache[key] = sumStockAsync;
            return sumStockAsync;
        }

        /// <summary>
        /// Joins the ids with underscores in the order given, so every caller must pass the parts
        /// in the same order to reach the same entry.
        /// </summary>
        private string ConvertToKey(params long[] id) => id == null ? "" : string.Join("_", id);

        public override void ClearCache()
        {
            // Empties all six dictionaries and the extension's product stock cache; the
            // product-line LRU cache is left as is.
            this._stockCache.Clear();
            this._priceCache.Clear();
            this._defaultWarehouseCache.Clear();
            this._sumStockCache.Clear();
            this._wareHouseCache.Clear();
            this._distributorWareHouseCache.Clear();
            ProductServiceExtension.ClearProductStockCache(this);
        }

        public override void ResetStockCache()
        {
            // Drops only the stock and sum-stock entries, plus the extension's stock cache; prices
            // and warehouses stay cached.
            this._stockCache.Clear();
            this._sumStockCache.Clear();
            ProductServiceExtension.ClearProductStockCache(this);
        }

        /// <summary>
        /// Single-warehouse stock, keyed company_distributor_warehouse_product_flag.
        /// </summary>
        private ConcurrentDictionary<string, decimal> _stockCache = new ConcurrentDictionary<string, decimal>();
        /// <summary>
        /// Prices keyed customer_product.
        /// </summary>
        private ConcurrentDictionary<string, ProductPriceApplyItem> _priceCache = new ConcurrentDictionary<string, ProductPriceApplyItem>();
        /// <summary>
        /// Default warehouse keyed company_distributor_flag.
        /// </summary>
        private ConcurrentDictionary<string, WareHouseDto> _defaultWarehouseCache = new ConcurrentDictionary<string, WareHouseDto>();
        /// <summary>
        /// Summed stock keyed distributor_company_product_flag.
        /// </summary>
        private ConcurrentDictionary<string, decimal> _sumStockCache = new ConcurrentDictionary<string, decimal>();
        /// <summary>
        /// Warehouses keyed by id.
        /// </summary>
        private ConcurrentDictionary<long, WareHouseDto> _wareHouseCache = new ConcurrentDictionary<long, WareHouseDto>();
        /// <summary>
        /// Product-line results keyed by the query condition object.
        /// </summary>
        private LRUCache<ProductLineQueryCondition, List<ProductExtLineRetDto>> _productLineCache = new LRUCache<ProductLineQueryCondition, List<ProductExtLineRetDto>>(10);
        /// <summary>
        /// Warehouse lists keyed distributor_filter, with int.MaxValue as the filter when none is
        /// given.
        /// </summary>
        private ConcurrentDictionary<string, List<WareHouseDto>> _distributorWareHouseCache = new ConcurrentDictionary<string, List<WareHouseDto>>();
    }
}
