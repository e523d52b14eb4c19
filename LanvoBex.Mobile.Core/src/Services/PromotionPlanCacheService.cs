/*
 * Process-wide cache of promotion-plan matches keyed by distributor, customer and product, with
 * entries kept for one hour. A get returns a cached non-empty, unexpired entry, or else asks the
 * order service, keeps only plans with remaining quantity above zero, and caches non-empty
 * results. A set writes an entry directly under the same key format, so the two methods share
 * entries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Services;

public class PromotionPlanCacheService
{
    /// <summary>
    /// Static, so every instance of the service sees the same entries.
    /// </summary>
    private static readonly ConcurrentDictionary<string, CacheEntry<List<PromotionPlanMatchResultDto>>> _container = new ConcurrentDictionary<string, CacheEntry<List<PromotionPlanMatchResultDto>>>();

    public async Task<List<PromotionPlanMatchResultDto>?> GetPromotionPlanAsync(long distributorId, long customerId, long productId)
    {
        ISedoOrderService sedoOrderService = DependencyService.Resolve<ISedoOrderService>();
        // Ids 1, 2 and 3 give the key "1_2_3".
        string construct = string.Format("{0}_{1}_{2}", distributorId, customerId, productId);
        CacheEntry<List<PromotionPlanMatchResultDto>> cacheEntry;
        // A hit needs a stored entry with no expiry or a future one, plus a non-empty list; a
        // cached empty list counts as a miss.
        if (_container.TryGetValue(construct, out cacheEntry) && (!cacheEntry.ExpirationOffset.HasValue || cacheEntry.ExpirationOffset.Value > DateTimeOffset.Now) && cacheEntry.Value?.Count > 0)
        {
            return cacheEntry.Value;
        }
        try
        {
            PromotionPlanMatchRequest param = new PromotionPlanMatchRequest
            {
                ProductIds = new List<long> { productId },
                DistributorId = distributorId,
                CustomerId = customerId
            };
            // t.Result rethrows a failed service call, which the catch turns into an empty list.
            List<PromotionPlanMatchResultDto> list = await sedoOrderService.MatchPromotionAsync(param).ContinueWith((Task<List<PromotionPlanMatchResultDto>> t) => t.Result?.Where((PromotionPlanMatchResultDto r) => r.RemainQuantity() > 0m).ToList());
            // Null or empty results are not cached, so the next call asks the service again.
            if (list?.Count > 0)
            {
                CacheEntry<List<PromotionPlanMatchResultDto>> newEntry = new CacheEntry<List<PromotionPlanMatchResultDto>>(construct, list, TimeSpan.FromHours(1.0));
                _container.AddOrUpdate(construct, newEntry, (string _, CacheEntry<List<PromotionPlanMatchResultDto>> _) => newEntry);
            }
            return list;
        }
        catch
        {
            // Any failure returns an empty list, which is not cached.
            return new List<PromotionPlanMatchResultDto>();
        }
    }

    /// <summary>
    /// Overwrites any existing entry with a one-hour lifetime, even when items is empty, though Get
    /// treats an empty entry as a miss.
    /// </summary>
    public void SetPromotionPlanAsync(long distributorId, long customerId, long productId, List<PromotionPlanMatchResultDto> items)
    {
        string key = $"{distributorId}_{customerId}_{productId}";
        CacheEntry<List<PromotionPlanMatchResultDto>> newEntry = new CacheEntry<List<PromotionPlanMatchResultDto>>(key, items, TimeSpan.FromHours(1.0));
        _container.AddOrUpdate(key, newEntry, (string _, CacheEntry<List<PromotionPlanMatchResultDto>> _) => newEntry);
    }
}
