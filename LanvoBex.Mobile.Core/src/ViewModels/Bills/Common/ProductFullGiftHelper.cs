/*
 * Keeps a process-wide, per-customer cache of purchase-gift promotions and answers lookups against
 * it. FetchFullGiftAsync runs one fetch at a time and stores each server page under a key built
 * from company, distributor and customer ids in two caches: a list kept in arrival order for
 * paging, and a product-id map. The map serves IsGift, IsSpecialPrice, IsFullReduction,
 * PurchaseGift and PromotionIds, while PageIds pages through the list and fetches the next server
 * page when a requested page runs past what is loaded. Lookups give false, null or an empty list
 * until a request has filled the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Seedwork;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// 商品满赠计算助手(免单方式)
    /// </summary>
    public class ProductFullGiftHelper
    {
        /// <summary>
        /// PageIds compares the list length with pageIndex * PageSize to tell whether another
        /// server page may still exist.
        /// </summary>
        private const int PageSize = 10000; //一次拉取10000,作为缓存，防止一下拉太多造成请求失败

        /// <summary>
        /// 单一实例
        /// </summary>
        public static ProductFullGiftHelper Instance => _helperLazy.Value;

        /// <summary>
        /// Always starts from server page 1, which empties the cached list and map for the key
        /// before the new rows are stored.
        /// </summary>
        public Task RequestFullGiftAsync(PurchaseGiftRequestDto request)
        {
            return FetchFullGiftAsync(request, 1);
        }

        /// <summary>
        /// CacheOnly reads only what is cached already and fetches nothing.
        /// </summary>
        public Task RequestFullGiftAsync(PurchaseGiftRequestDto request, CacheMode cacheMode)
        {
            // Any mode other than CacheOnly fetches exactly like the one-argument overload.
            return cacheMode == CacheMode.CacheOnly ? Task.CompletedTask : RequestFullGiftAsync(request);
        }

        /// <summary>
        /// 拉取数据
        /// </summary>
        async Task FetchFullGiftAsync(PurchaseGiftRequestDto request, int pageNumber = 1)
        {
            // The semaphore admits one fetch at a time across all keys, so pages are stored in
            // call order; it is released only after the continuation has written its results.
            await _lockSlim.WaitAsync();
            //是否需要添加到落地数据中
            var needAddPages = request.ProductIds == null || request.ProductIds.Count <= 0;//且有效货品条件ProductIds为空，表示无筛选条件，否则不缓存
            // Paging values are written into the caller's request object; the key uses only the
            // three ids, so every page of one customer lands under the same key.
            request.PageNumber = pageNumber;
            request.PageSize = PageSize;
            var key = request.Key();
            await _sedoOrderService
                .GetSedoPurchaseGiftActivitiesAsync(request)
                .ContinueWith(task =>
                {
                    // _syncLock keeps these writes apart from the list reads in PageIds.
                    lock (_syncLock)
                    {
                        if (!_dictionary.TryGetValue(key, out var products))
                        {
                            products = new Dictionary<long, PurchaseGiftDto>();
                            _dictionary.Add(key, products);
                        }

                        if (!_gifts.TryGetValue(key, out var gifts))
                        {
                            gifts = new List<PurchaseGiftDto>();
                            _gifts.Add(key, gifts);
                        }

                        // Page 1 or lower starts fresh: the map and the list for the key are both
                        // emptied, so a refresh replaces the cached data instead of appending to
                        // it.
                        if (pageNumber <= 1)
                        {
                            products.Clear();
                            gifts.Clear();
                        }
                        // Rows enter the paging list only when the request had no ProductIds
                        // filter, so the list holds only unfiltered results, while the map takes
                        // rows from every request.
                        if (needAddPages)
                        {
                            gifts.AddRange(task.Result ?? new List<PurchaseGiftDto>());
                        }
                        foreach (var item in task.Result)
                        {
                            // A later row with the same ProdId replaces the earlier one, so the
                            // map keeps the last value seen for each product.
                            if (products.TryGetValue(item.ProdId, out var existItem))
                            {
                                products.Remove(item.ProdId);
                            }
                            products.TryAdd(item.ProdId, item);
                        }
                    }
                }, TaskContinuationOptions.AttachedToParent)
                .IgnoreExceptionAsync(true);
            _lockSlim.Release();
        }

        /// <summary>
        /// 分页获取赠品ID
        /// </summary>
        public async Task<List<long>> PageIds(long companyId, long distributorId, long customerId, int pageNumber, int pageSize)
        {
            var key = Extension.Key(companyId, distributorId, customerId);
            if (!_gifts.TryGetValue(Extension.Key(companyId, distributorId, customerId), out var gifts))
            {
                gifts = new List<PurchaseGiftDto>();
            }
            List<long> ids;
            lock (_syncLock)
            {
                // Example: pageNumber 3 with pageSize 20 skips 40 rows and takes rows 41 to 60;
                // pageNumber 1 skips none.
                var skipCount = (pageNumber - 1) * pageSize;
                ids = gifts.Skip(skipCount).Take(pageSize).Select(g => g.ProdId).ToList();
            }

            // pageIndex counts the server pages loaded for this key and starts at 1 on the first
            // call.
            if (!_pageIndex.TryGetValue(key, out var pageIndex))
            {
                pageIndex = 1;
                _pageIndex.Add(key, pageIndex);
            }
            // A short page can be extended only if every loaded server page came back full; for
            // example, with pageIndex 1 the list must hold at least 10000 rows before server page
            // 2 is fetched.
            if (ids.Count < pageSize && gifts.Count >= pageIndex * PageSize)
            {
                var request = new PurchaseGiftRequestDto
                {
                    CompanyId = companyId,
                    DistributorId = distributorId,
                    CustomerId = customerId
                };
                // The next server page is requested without a product filter, so its rows are
                // appended to the list. The stored index is then replaced, and the call repeats
                // itself until the page fills or a server page comes back short.
                await FetchFullGiftAsync(request, ++pageIndex);
                _pageIndex.Remove(key);
                _pageIndex.Add(key, pageIndex);
                return await PageIds(companyId, distributorId, customerId, pageNumber, pageSize);
            }

            return ids;
        }

        /// <summary>
        /// 是否是赠品
        /// </summary>
        public bool IsGift(long companyId, long distributorId, long customerId, long productId)
        {
            // A key that was never fetched, or a product missing from its map, counts as not a
            // gift.
            if (!_dictionary.TryGetValue(Extension.Key(companyId, distributorId, customerId), out var dictionary))
            {
                return false;
            }
            if (!dictionary.TryGetValue(productId, out var model))
            {
                return false;
            }
            return model.IsGift;
        }

        /// <summary>
        /// 是否能获取特价
        /// </summary>
        public bool IsSpecialPrice(long companyId, long distributorId, long customerId, long productId)
        {
            if (!_dictionary.TryGetValue(Extension.Key(companyId, distributorId, customerId), out var dictionary))
            {
                return false;
            }
            if (!dictionary.TryGetValue(productId, out var model))
            {
                return false;
            }
            return model.IsSpecial;
        }

        /// <summary>
        /// 是否满减
        /// </summary>
        public bool IsFullReduction(long companyId, long distributorId, long customerId, long productId)
        {
            // Goes through PurchaseGift, so an uncached product yields false.
            return PurchaseGift(companyId, distributorId, customerId, productId)?.IsFullReduction ?? false;
        }

        /// <summary>
        /// 产品的促销（赠品、特价、满减）；未缓存时为 null
        /// </summary>
        public PurchaseGiftDto PurchaseGift(long companyId, long distributorId, long customerId, long productId)
        {
            if (!_dictionary.TryGetValue(Extension.Key(companyId, distributorId, customerId), out var dictionary))
            {
                return null;
            }
            return dictionary.TryGetValue(productId, out var model) ? model : null;
        }

        /// <summary>
        /// 关联的促销活动
        /// </summary>
        public List<long> PromotionIds(long companyId, long distributorId, long customerId, long productId)
        {
            // A new empty list is returned when nothing is cached; otherwise the list held by the
            // cached gift object itself is returned.
            if (!_dictionary.TryGetValue(Extension.Key(companyId, distributorId, customerId), out var dictionary))
            {
                return new List<long>();
            }
            //主商品的促销活动Id
            if (!dictionary.TryGetValue(productId, out var model))
            {
                return new List<long>();
            }
            return model.PormotionIds;
        }

        /// <summary>
        /// 请求满赠活动列表
        /// </summary>
        public async Task<List<FullGiftActivityDto>> RequestActivitiesAsync(long companyId, long distributorId, long customerId)
        {
            var key = Extension.Key(companyId, distributorId, customerId);
            // The service call always starts, even when activities are cached, and its
            // continuation replaces the cached list for the key whenever it completes.
            var activityTask = DependencyService.Get<IPromotionService>().QueryFullGifActivitiesAsync(new PurchaseGiftRequestDto
            {
                CompanyId = companyId,
                DistributorId = distributorId,
                CustomerId = customerId,
            }).ContinueWith(task =>
            {
                _activities.Remove(key);
                _activities.Add(key, task.Result);
                return task.Result;
            }).IgnoreExceptionAsync(true);
            // A cached list is returned without waiting, so a caller may get the result of the
            // previous request while the running one refreshes the cache for the next call.
            if (!_activities.TryGetValue(key, out var activities))
            {
                activities = await activityTask;
            }

            return activities;
        }

        #region IOC

        ISedoOrderService _sedoOrderService = DependencyService.Get<ISedoOrderService>();
        private readonly object _syncLock = new object();
        /// <summary>
        /// All four caches use the key from Extension.Key and are created with a size of 64.
        /// </summary>
        private LRUCache<string, List<PurchaseGiftDto>> _gifts = new LRUCache<string, List<PurchaseGiftDto>>(64);
        private LRUCache<string, Dictionary<long, PurchaseGiftDto>> _dictionary = new LRUCache<string, Dictionary<long, PurchaseGiftDto>>(64);
        private LRUCache<string, int> _pageIndex = new LRUCache<string, int>(64);
        private LRUCache<string, List<FullGiftActivityDto>> _activities = new LRUCache<string, List<FullGiftActivityDto>>(64);

        /// <summary>
        /// With an initial and maximum count of 1, this semaphore lets only one FetchFullGiftAsync
        /// run at a time.
        /// </summary>
        private SemaphoreSlim _lockSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The thread-safe Lazy builds the single shared instance on the first read of Instance.
        /// </summary>
        private static Lazy<ProductFullGiftHelper> _helperLazy = new Lazy<ProductFullGiftHelper>(() => new ProductFullGiftHelper(), true);

        #endregion
    }

    /// <summary>
    /// Where the promotion lookups may take their data from.
    /// </summary>
    public enum CacheMode
    {
        CacheOnly,
    }
}
