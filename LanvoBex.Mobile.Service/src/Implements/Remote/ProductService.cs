/*
 * Wraps the remote product API for the mobile client: product lines, products, warehouses, stock,
 * brands, prices, favorites and purchase history. Most methods build a query condition or page
 * parameters, call Client, and unwrap the response with HandleResponse. Extended product lines are
 * cached per query condition and always end with a synthetic "其他" line whose id is -2.
 * Single-product and summed stock queries go through GetProductStockExtAsync into the
 * condition-based GetProductStockAsync, where any failure becomes an empty list. Several virtual
 * members return empty data or do nothing, so a derived class can override them; the stock-fetch
 * observable hands its results to SaveStockInfosAsync.
 */
using LanvoBex.Mobile.Common.Seedwork;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.MoveStock;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sedos.Batch;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Extensions;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Rx;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions.Service;
using System.Reactive;
using LanvoBex.Mobile.Stores.Entity;
using Unit = System.Reactive.Unit;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// Client is the IProductApi supplied by BaseApiService, and every remote call in this class
    /// goes through it.
    /// </summary>
    public class ProductService : BaseApiService<IProductApi>, IProductService
    {
#pragma warning disable CS0618 // 类型或成员已过时
        /// <summary>
        /// Caches extended product lines keyed by the query condition, so a cache hit depends on
        /// how ProductLineQueryCondition compares for equality; only GetProductExtLinesAsync reads
        /// or writes it.
        /// </summary>
        private ExpiringLRUCache<ProductLineQueryCondition, List<ProductExtLineRetDto>> _productLineCache = new ExpiringLRUCache<ProductLineQueryCondition, List<ProductExtLineRetDto>>(10);

        /// <summary>
        /// On a cache miss it loads the company catalog, keeps only child categories that list at
        /// least one product id, drops catalogs left without children, maps the rest to DTOs,
        /// appends the "其他" line and caches the list. Example: a catalog whose children are A (2
        /// ids) and B (0 ids) keeps only A; a catalog whose only child is B, or whose Children is
        /// null, is dropped.
        /// </summary>
        public virtual async Task<List<ProductExtLineRetDto>> GetProductExtLinesAsync(ProductLineQueryCondition condition)    // 获取扩展产品线
        {
            try
            {
                // A null result here is treated as a miss, and the catalog is fetched again.
                var result = _productLineCache.Get(condition);
                if (result == null)
                {

                    // The continuation reads task.Result, so a failed request surfaces from the
                    // await wrapped in an AggregateException, not as the original API exception.
                    result = await Client.GetProductCatalogAsync(condition.CompanyId)
                    .ContinueWith(task =>
                    {
                        return HandleResponse(task.Result)
                        .Where(catalog =>
                        {
                            // This reassigns Children on the catalog inside the Where predicate,
                            // so the Select below sees only the filtered children. A null Children
                            // makes the count check false, and the catalog is dropped.
                            catalog.Children = catalog.Children?.Where(c => c.ProductIds?.Count > 0).ToList();
                            return catalog.Children?.Count > 0;
                        })
                        .Select(catalog => new ProductExtLineRetDto
                        {
                            ExtProdLineCode = catalog.Code,
                            ExtProdLineName = catalog.Name,
                            ExtProdLineId = catalog.Id,
                            ProductCategories = catalog.Children?.Select(c => new ProductCategoryDto
                            {
                                Code = c.Code,
                                Name = c.Name,
                                Id = c.Id,
                                IsWelnoto = true,
                                ProductIds = c.ProductIds
                            }).ToList() ?? new List<ProductCategoryDto>()
                        }).ToList();
                    }, TaskContinuationOptions.ExecuteSynchronously);

                    // 后台添加"其他"品类
                    if (result.All(t => t.ExtProdLineId != -2))
                    {
                        // The -2 entry carries no categories. It is added before caching, so
                        // cached results already contain it and it is added at most once.
                        result.Add(new ProductExtLineRetDto
                        {
                            ExtProdLineId = -2,
                            ExtProdLineName = "其他",
                            ExtProdLineCode = "OtherCatalog"
                        });
                    }
                    // Only a freshly built list is stored, so a cache hit returns the previously
                    // stored list as is.
                    _productLineCache.Add(condition, result);
                }
                return result;
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace; the catch only rethrows.
                throw;
            }
        }

        /// <summary>
        /// 根据级别获取产品线
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductLineDto>> GetProductLinesAsync(ProductLineQueryCondition condition, CancellationToken cancellationToken = default)    // 获取所有产品线
     => HandleResponse(await Client.GetProductLinesOfCompanyAsync(condition.CompanyId, cancellationToken));

        /// <summary>
        /// Passes the whole condition to the API and does not use the product line cache.
        /// </summary>
        public async Task<List<ProductExtLineRetDto>> GetVanSaleProductLinesAsync(ProductLineQueryCondition condition)
        {
            try
            {
                var response = await Client.GetVanSaleProductLinesAsync(condition);
                var result = HandleResponse(response);
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据产品线获取产品
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="index"></param>
        /// <param name="pageSize"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>Item1为总数， Item2为数据</returns>
        public virtual async Task<Tuple<long, List<ProductDto>>> GetProductsAsync(ProductQueryCondition condition, int index, int pageSize = 20, CancellationToken cancellationToken = default)// 
        {
            // The try/catch only rethrows, so request failures reach the caller.
            try
            {
                // index goes straight into PageNum, so the caller decides whether pages start at 0
                // or 1.
                var query = new QueryPageParams
                {
                    PageNum = index,
                    PageSize = pageSize
                };

                // Clears the product line filter on the caller's own condition object, so that
                // caller's instance loses this filter after the call.
                condition.ExtProdLineId = null;

                // Category ids are cleared the same way, so only the remaining fields of the
                // condition filter the query.
                condition.ProdCategoryIds = null;

                var productResponse = await Client.GetProductsAsync(condition, query, cancellationToken)
                    .ContinueWith(task =>
                    {
                        // Units are filled only when the response has items. A failed or
                        // canceled request rethrows its original exception here.
                        if (task.IsCompletedSuccessfully && task.Result?.Content?.Items?.Count > 0)
                        {
                            // FillUnits runs on every product before HandleResponse unwraps the
                            // response, so the returned items already have their units filled.
                            task.Result.Content.Items.ForEach((prod) => prod.FillUnits());
                        }
                        return task.GetAwaiter().GetResult();
                    }, TaskContinuationOptions.ExecuteSynchronously);

                var products = HandleResponse(productResponse);
                // Item1 is always 0 here, so the total count is not carried to the caller; only
                // the page items are.
                return Tuple.Create<long, List<ProductDto>>(0, products.Items);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up products by id in one request. A page of size int.MaxValue starting at 1 means
        /// every match comes back in a single page.
        /// </summary>
        public virtual async Task<List<ProductDto>> GetProductsAsync(List<long> productIds, bool includeUnits = false, CancellationToken cancellationToken = default)// 
        {
            var condition = new ProductQueryCondition { Ids = productIds };

            var query = new QueryPageParams
            {
                PageNum = 1,
                PageSize = int.MaxValue
            };

            // Same continuation as the paged overload: units are filled when items exist, and
            // GetResult rethrows a failure as its original exception.
            var productResponse = await Client.GetProductsAsync(condition, query, cancellationToken)
                .ContinueWith(task =>
                {
                    if (task.IsCompletedSuccessfully && task.Result?.Content?.Items?.Count > 0)
                    {
                        task.Result.Content.Items.ForEach((prod) => prod.FillUnits());
                    }
                    return task.GetAwaiter().GetResult();
                }, TaskContinuationOptions.ExecuteSynchronously);

            var products = HandleResponse(productResponse);
            return products.Items;
        }

        /// <summary>
        /// 查询仓库
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="onlyVanSale"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<WareHouseDto>> GetWarehousesAsync(long? distributorId = null, bool? onlyVanSale = null, CancellationToken cancellationToken = default)
        {
            try
            {
                // Both filters pass through unchanged, including nulls, and the page size of
                // int.MaxValue asks for all warehouses in one page. The cancellation token is not
                // passed on.
                var response = await Client.GetWarehousesAsync(
                    new WareHouseQueryCondition()
                    {
                        DistributorId = distributorId,
                        isVanSale = onlyVanSale,
                    },
                    new()
                    {
                        PageSize = int.MaxValue
                    }
                    );
                // Returns only the items, so any paging totals in the response are dropped.
                return HandleResponse(response).Items;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询仓库
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual async Task<WareHouseDto> GetWarehouseAsync(long id)
        {
            try
            {
                // Fetches one warehouse by id. GetDefaultWareHouseAsync also uses this lookup.
                var response = await Client.GetWarehouseAsync(id);
                var result = HandleResponse(response);
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        /// <summary>
        /// 指定经销商从接口获取库存
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="isVanSale"></param>
        /// <returns></returns>
        public virtual IObservable<bool> FetchStockInfosWithWarehouseObservable(long distributorId, bool? isVanSale = true)
        {
            // 查询经销商下车销仓库
            return Observable.FromAsync(() => GetWarehouseIdsAsync(distributorId, isVanSale))
                .SelectMany(ids => FetchStockInfosWithWarehouseObservable(ids, distributorId));
        }

        /// <summary>
        /// 从接口获取库存
        /// </summary>
        /// <param name="warehouseIds"></param>
        /// <param name="distributorId"></param>
        /// <returns></returns>
        public IObservable<bool> FetchStockInfosWithWarehouseObservable(List<long> warehouseIds, long distributorId)
        {
            // Warehouse ids always filter the query; the distributor filter is added only for a
            // positive id, so 0 or a negative value queries the warehouses alone.
            var c = new ICStockBalQueryCondition { WarehouseIds = warehouseIds };
            if (distributorId > 0)
            {
                c.DistributorIds = new List<long>() { distributorId };
            }
            // Each page the API emits is unwrapped, reduced to its items and saved. One true is
            // emitted per page after SaveStockInfosAsync completes, and a save failure errors the
            // sequence.
            return Client.GetProductVanStockObservable(c, QueryPageParams.Max)
            .Let(source => source.ShuckApiResponse())
            .Select(source => source.Items)
            .SelectMany(async result =>
            {
                await SaveStockInfosAsync(result);
                return true;
            });
        }

        /// <summary>
        /// Returns an empty list here, so the distributor overload of
        /// FetchStockInfosWithWarehouseObservable sends an empty warehouse list unless this is
        /// overridden.
        /// </summary>
        public virtual Task<List<long>> GetWarehouseIdsAsync(long distributorId, bool? onlyVanSale = null, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(new List<long>());
        }

        /// <summary>
        /// 获取车销库存信息
        /// </summary>
        /// <param name="productIds"></param>
        /// <param name="distributorId"></param>
        /// <param name="warehouseId"></param>
        /// <returns></returns>
        public virtual Task<Dictionary<long, StockResultDto>> GetVanSaleStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds = null)
        {
            // Returns an empty dictionary here and makes no remote call.
            return Task.FromResult(new Dictionary<long, StockResultDto>());
        }

        /// <summary>
        /// 查询品牌
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="productLineIds"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductBrandRetDto>> QueryBrandsAsync(long companyId, CancellationToken cancellationToken = default, params long[] productLineIds)
        {
            // Only the first id of productLineIds is sent. A null or empty array sends null, which
            // leaves the brand query without a product line filter.
            long? productLineId = null;
            if (productLineIds?.Length > 0)
            {
                productLineId = productLineIds[0];
            }
            return HandleResponse(await Client.GetProductBrandOfCompanyAsync(companyId, productLineId, cancellationToken));
        }

        /// <summary>
        /// Returns the unwrapped flag from the API for the given warehouse id.
        /// </summary>
        public async Task<bool> GetIsWarehouseTobAsync(long id, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetIsWarehouseTobAsync(id, cancellationToken));
        }

        /// <summary>
        /// Passes the batch request straight through and unwraps the list.
        /// </summary>
        public async Task<List<ProductBatchResultDto>> QueryProductBatchesAsync(ProductBatchRequestDto request, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QueryProductBatchesAsync(request, cancellationToken));
        }

        /// <summary>
        /// 获取客户商品使用频率
        /// </summary>
        /// <param name="query"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductCustomerUseFrequencyDto>> GetProductCustomerUseFrequencyAsync(
            CustomerUseFrequencyQueryDto query, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Paging is controlled entirely by the caller's pageParams.
            return HandleResponse(await Client.GetProductCustomerUseFrequencyAsync(query, pageParams, cancellationToken));
        }

        /// <summary>
        /// Completes immediately and downloads nothing here.
        /// </summary>
        public virtual Task DownloadProductCustomerUseFrequencyAsync(long custId, int pageNumber = 1, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Thin wrapper: forwards the request DTO and token, then unwraps the result.
        /// </summary>
        public async Task<List<MotivationProdsResDto>> GetFetchSkuByCustIdAsync(MotivationProdsReqDto reqDto, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetFetchSkuByCustIdAsync(reqDto, cancellationToken));
        }

        public async Task<List<HotSellingProdResDto>> GetHotSellingProductsAsync(HotSellingProdReqDto dto, CancellationToken cancellationToken = default)
        {
            // Thin wrapper like the one above, for hot-selling products.
            return HandleResponse(await Client.GetHotSellingProductsAsync(dto, cancellationToken));
        }

        /// <summary>
        /// Get-only with no initializer, so it is false here unless a derived class overrides it.
        /// </summary>
        public virtual bool ForceRemote { get; }


        /// <summary>
        /// Does nothing here; it does not touch _productLineCache.
        /// </summary>
        public virtual void ResetStockCache()
        {
        }

        /// <summary>
        /// Called once per fetched page by FetchStockInfosWithWarehouseObservable; it completes
        /// without saving anything here.
        /// </summary>
        protected virtual Task SaveStockInfosAsync(List<ICStockBalTruthDto> results)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// 异步方法 获取商品库存
        /// </summary>
        /// <param name="distributorId">经销商id</param>
        /// <param name="companyId">公司id</param>
        /// <param name="branchId"></param>
        /// <param name="productId">商品id</param>
        /// <param name="warehouseId">仓库id</param>
        /// <param name="onlyVanSale"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public virtual async Task<decimal> GetProductStockAsync(long distributorId, long companyId, long branchId, long productId, long warehouseId, bool onlyVanSale, long? orderId = null)
        {
            // Any exception, including a null list from GetProductStockExtAsync making
            // FirstOrDefault throw, returns 0.
            try
            {
                // Queries a single product in a single warehouse and then picks the matching row.
                // onlyVanSale and orderId are not used in the query.
                var result = await this.GetProductStockExtAsync(distributorId, companyId, branchId, new List<long>() { productId }, warehouseId);
                // If no row matches, FirstOrDefault yields the default tuple (0, 0, null), so QTY
                // is null and the method returns 0. Example: rows (5, 3, 12.5) for product 5 and
                // warehouse 3 give 12.5.
                var r = result.FirstOrDefault(r => r.ProductId == productId && r.warehouseId == warehouseId);
                return r.QTY ?? 0;
            }
            catch (Exception ex)
            {
                return default;
            }
        }
        /// <summary>
        /// 异步方法 获取商品库存
        /// </summary>
        /// <param name="distributorId">经销商id</param>
        /// <param name="companyId">公司id</param>
        /// <param name="branchId"></param>
        /// <param name="productId">商品id</param>
        /// <returns></returns>
        public virtual async Task<decimal> GetProductSumStockAsync(long distributorId, long companyId, long branchId, long productId, long? orderId = null, bool? onlyVanSale = null)
        {
            // A null warehouseId adds no warehouse filter, so rows come back from every warehouse
            // of the distributor and branch.
            var result = await this.GetProductStockExtAsync(distributorId, companyId, branchId, new List<long>() { productId }, warehouseId: null);
            // Sum over decimal? skips null quantities, and a null list gives 0. Example:
            // quantities 4, null and 6 sum to 10.
            return result?.Sum(t => t.QTY) ?? 0;
        }

        /// <summary>
        /// 获取多个商品在各仓库的可用库存（不传仓库时为全部仓库），经 GetProductStockAsync 查询
        /// </summary>
        public virtual async Task<List<(long ProductId, long warehouseId, decimal? QTY)>> GetProductStockExtAsync(long distributorId, long companyId, long branchId, List<long> productIds, long? warehouseId = null)
        {
            // Each filter is added only when its id is usable: a positive distributor or branch,
            // or a warehouse id that has a value; a zero id means that filter is not applied.
            var condition = new ICStockBalQueryCondition { CompanyId = companyId, ProdIds = productIds };
            if (distributorId > 0)
            {
                condition.DistributorIds = new List<long>() { distributorId };
            }
            if (branchId > 0)
            {
                condition.BranchIds = new List<long>() { branchId };
            }
            if (warehouseId.HasValue)
            {
                condition.WarehouseIds = new List<long>() { warehouseId.Value };
            }
            // The condition overload swallows errors and returns an empty list, but it can still
            // return null when the unwrapped response is null.
            var result = await GetProductStockAsync(condition);
            // Keeps only product id, warehouse id and usable quantity; the null-conditional passes
            // a null list through as null.
            return result?.Select(r => (r.ProdId, r.WarehouseId, r.UsableQty)).ToList();
        }

        public virtual async Task<List<ICStockBalTruthDto>> GetProductStockAsync(ICStockBalQueryCondition condition)
        {
            try
            {
                // A company id of 0 or less becomes null, so the query is not filtered by company;
                // a null id does not match the pattern and stays null.
                if (condition.CompanyId is <= 0)
                {
                    condition.CompanyId = null;
                }
                // Asks for every matching stock row in one page.
                var response = await Client.GetProductStockAsync(condition, new QueryPageParams() { PageSize = int.MaxValue });
                var result = HandleResponse(response);
                
                return result?.Items;
            }
            catch (Exception ex)
            {
                // Any failure becomes an empty list, so callers cannot tell a failed request from
                // a result with no stock.
                return new List<ICStockBalTruthDto>();
            }
        }

        /// <summary>
        /// 获取产品的价格
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productIds"></param>
        /// <param name="attributeCode1">属性code1：简写+属性code1</param>
        /// <param name="attributeCode2">属性code2：简写+属性code2</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, string attributeCode1 = null, string attributeCode2 = null, CancellationToken cancellationToken = default)
        {
            try
            {
                // attributeCode1 and attributeCode2 are not sent; the condition holds only the
                // customer and product ids.
                var condition = new ProductPriceApplyCondition() { CustId = customerId, ProdIds = productIds };
                var response = await Client.GetProductPriceAsync(condition, cancellationToken);
                return HandleResponse(response);
            }
            catch
            {
                // Every exception gives null, so callers must check for null before using the
                // prices.
                return null;
            }
        }

        /// <summary>
        /// 商品最近成交
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductDto>> GetRecentlyPurchaseAsync(long customerId)
        {
            try
            {
                // Errors are rethrown to the caller, unlike the price lookups.
                var productsResponse = await Client.GetRecentlyPurchaseAsync(customerId);
                var products = HandleResponse(productsResponse);
                return products;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 商品最近成交 - 内部货车
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductDto>> GetRecentlyPurchaseOfVanTransferAsync(long companyId, long warehouseId)
        {
            try
            {
                // Details are always requested; the company filter is always sent.
                var request = new ICStockQueryCondition
                {
                    CompanyId = companyId,
                    IncludeDetails = true
                };
                // The warehouse is used as the source warehouse filter only when its id is
                // positive.
                if (warehouseId > 0)
                {
                    request.SrcWareHouseIds = new List<long>() { warehouseId };
                }
                var productsResponse = await Client.GetRecentlyPurchaseOfVanTransferAsync(request);
                var products = HandleResponse(productsResponse);
                return products;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 追加或移除用户收藏的商品
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual async Task SetFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto, bool state)
        {
            try
            {
                // true adds a favorite from the full dto; false removes one using only dto.ProdId.
                if (state)
                {
                    await Client.CreateFavoriteAsync(dto);
                }
                else
                {
                    await Client.DeleteFavoriteAsync(dto.ProdId); ;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public virtual async Task<Dictionary<long, bool>> GetFavoriteAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            // Marks every product as not a favorite without any remote call. A duplicate id in
            // productIds makes ToDictionary throw an ArgumentException, and a null list throws an
            // ArgumentNullException.
            var result = productIds.ToDictionary(t => t, _ => false);
            return await Task.FromResult(result);
        }

        /// <summary>
        /// Returns a new empty list here without querying anything.
        /// </summary>
        protected virtual async Task<List<UserProductFavoriteEntity>> GetFavoriteEntitesAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            return new List<UserProductFavoriteEntity>();
        }

        /// <summary>
        /// 获取仓库默认销售仓库
        /// </summary>
        /// <param name="baseDataService"></param>
        /// <param name="compId"></param>
        /// <param name="distributionId"></param>
        /// <param name="isVanSale"></param>
        /// <returns></returns>
        public virtual async Task<WareHouseDto> GetDefaultWareHouseAsync(IBaseDataService baseDataService, long compId, long distributionId, bool? isVanSale = null)
        {

            // The system parameter whose value names the default sales warehouse id.
            var key = "DefaultWareHouseBySale";

            // Only this one key is requested, for the given company and distributor.
            var configs = await baseDataService.GetSystemParametersAsync(new SysParamQueryCondition(compId, distributionId, new string[] { key }));

            // Only the first returned config row is read; with no rows the method returns null.
            if (configs.Count > 0)
            {
                var item = configs[0];
                var value = item[key];

                // A missing or empty value means no default warehouse is configured.
                if (value == null || value.ToString() == "") return null;

                // Boxed int and long values are used directly, and anything else is parsed from
                // its text. A failed parse leaves defaultSale at 0. Example: "15" gives 15, while
                // "abc" gives 0.
                long defaultSale;
                if (value is int v)
                    defaultSale = v;
                else if (value is long vL)
                    defaultSale = vL;
                else
                    long.TryParse(value.ToString(), out defaultSale);

                // A parse failure therefore looks up warehouse 0. isVanSale is not used.
                return await GetWarehouseAsync(defaultSale);
            }

            return null;
        }


        /// <summary>
        /// 获取产品的价格
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            try
            {
                // Same condition as the overload with attribute codes, and it also returns null on
                // any error.
                var condition = new ProductPriceApplyCondition() { CustId = customerId, ProdIds = productIds };
                var response = await Client.GetProductPriceAsync(condition, cancellationToken);
                return HandleResponse(response);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 查询分配库存状态
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="productIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductDistributedItemDto>> GetDistributedAsync(long custId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            try
            {
                // The customer and product ids go to the API as they are; any error returns null.
                var response = await Client.GetDistributedStatusAsync(custId, productIds, cancellationToken);
                return HandleResponse(response);
            }
            catch
            {
                return null;
            }
        }


        public virtual async Task<ProductPriceApplyItem> GetProductPriceAsync(long customerId, long productId, CancellationToken cancellationToken = default)
        {
            // Wraps the list overload. A failed lookup or an empty list both give null.
            var r = await GetProductPriceAsync(customerId, new List<long>() { productId }, cancellationToken);
            return r?.FirstOrDefault();
        }

        /// <summary>
        /// 获取客户商品最后一次成交的最低价
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<List<CompanyProdSalePriceLogQueryRetDto>> GetLastPriceAsync(long customerId, List<long> productIds)
        {
            try
            {
                // Any failure in the request or in unwrapping the response returns null.
                var condition = new CompanyProdSalePriceLogQueryCondition() { CustId = customerId, ProdIds = productIds };
                var response = await Client.GetLastPriceAsync(condition);
                return HandleResponse(response);
            }
            catch
            {
                return null; ;
            }
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public virtual void ClearCache()
        {

        }

        /// <summary>
        /// 清除价格缓存
        /// </summary>
        public virtual void ClearPriceCache()
        {

        }
    }
#pragma warning restore CS0618 // 类型或成员已过时
}
