/*
 * Extension methods on ISedoOrderService that cache promotion-plan matches and product bind rules
 * in static dictionaries shared by every service instance, and wrap create, update and cancel so
 * those caches are emptied after each write. Promotion lookups first look for a finished result
 * whose key covers the request, then for a pending task with a covering key, and only then start a
 * new match, which moves from RequestTasks to Results once it finishes. Bind rules keep pending
 * fetches in BindRuleTasks and built per-query answers in BindRuleResultList. Because ClearCache
 * empties all four dictionaries, the next lookup after any wrapped write fetches again.
 */
using System.Collections.Concurrent;
using System.Threading;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Up;

namespace LanvoBex.Mobile.Core.Extensions.Service;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Apis;
using Common;
using Data.Enums;
using Data.Models;
using Data.Models.Sedo;
using Data.Models.Sedo.Bind;
using Data.Request.Bills;
using Data.Request.PersonOrder;
using Data.Request.Query;
using Models.Sedo;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

public static class SedoServiceExtension
{
    /// <summary>
    /// Static, so it is shared across all service instances; it guards only the start-and-register
    /// step, not the lookup before it.
    /// </summary>
    private static object _ruleRequestLock = new object();
    
    private static readonly ConcurrentDictionary<PromotionPlanMatchRequest, Task<List<PromotionPlanMatchResultDto>>>
        RequestTasks = new();

    /// <summary>
    /// A key here can cover several products, so every read filters the cached list down to the
    /// requested product ids.
    /// </summary>
    private static readonly ConcurrentDictionary<PromotionPlanMatchRequest, List<PromotionPlanMatchResultDto>>
        Results = new();
    
    private static readonly ConcurrentDictionary<ProductBindRuleRequestDto, Task<List<ProductBindRuleDto>>>
        BindRuleTasks = new();
    
    /// <summary>
    /// Holds the built answer for one product, branch and distributor; only non-null answers are
    /// stored.
    /// </summary>
    private static readonly ConcurrentDictionary<BindRuleQuery, BindRuleInfo>
        BindRuleResultList = new();
    
    public static async Task<List<ProductBindRuleDto>?> GetAndCacheBindRuleAsync(
        this ISedoOrderService orderService,
        ProductBindRuleRequestDto request, 
        CancellationToken cancellationToken = default)
    {
        // Concurrent callers with an equal request share one task, so the rule is fetched once
        // until ClearCache runs or the fetch fails.
        if (BindRuleTasks.TryGetValue(request, out var bindTask))
        {
            return await bindTask;
        }
        
        lock (_ruleRequestLock)
        {
            bindTask = orderService.RequestBindRuleAsync(request, cancellationToken);
            // If another caller has already registered an equal request, TryAdd fails and this
            // caller still awaits its own task.
            BindRuleTasks.TryAdd(request, bindTask);
        }
        try
        {
            return await bindTask;
        }
        catch
        {
            // Removing by key and value deletes the entry only while it still holds this failed
            // task, so a newer task for the same request stays registered.
            BindRuleTasks.TryRemove(KeyValuePair.Create(request, bindTask));
            throw;
        }
    }

    public static async Task<BindRuleInfo?> QueryBindRuleAsync(
        this ISedoOrderService service,
        BindRuleQuery query, 
        CancellationToken cancellationToken = default)
    {
        if (BindRuleResultList.TryGetValue(query, out var result))
        {
            return result;
        }
        
        // Reuses any registered bind-rule task whose id lists contain all three query ids, so a
        // request for products [1,2], branch [5] and distributor [9] also serves a query for
        // product 2, branch 5 and distributor 9; null lists never match. With no match, the
        // default pair has a null Value.
        var task = BindRuleTasks.FirstOrDefault(task => task.Key.ProdIds?.Any(p => p == query.ProductId) == true
                                                        && task.Key.BranchIds?.Any(p => p == query.BranchId) == true
                                                        && task.Key.DistributorIds?.Any(p => p == query.DistributorId) == true);
        var value = task.Value;
        // Otherwise fetches rules for exactly this query, which also registers the fetch in
        // BindRuleTasks.
        if(value is null) value = service.GetAndCacheBindRuleAsync(new ProductBindRuleRequestDto(
            [query.DistributorId],
            [query.BranchId],
            [query.ProductId]
        ), cancellationToken);
        
        var bindRules = await value.ContinueWith(task =>
        {
            // Takes the first rule that has a WithProduct detail for the queried product; that
            // rule's WithPackUnit details become bind targets, each with a nested BindRuleInfo
            // carrying the detail's percent and the same rule code and type.
            var found = task.Result.FirstOrDefault(r => 
                r.RuleDetails?.Any(d => d.ProductId == query.ProductId && d.ProductType == SedoProductBindType.WithProduct) == true);

            var detail = found?.RuleDetails?.FirstOrDefault(detail => detail.ProductType == SedoProductBindType.WithProduct && detail.ProductId == query.ProductId);
            // A null answer is not stored at the end of the method, so a later query for the same
            // ids builds the answer again.
            if (detail == null)
                return null;
            var info = new BindRuleInfo
            {
                BindType = SedoProductBindType.WithProduct,
                ProductId = detail.ProductId,
                RuleRatio = new BindRuleRatio
                {
                    ProductBaseRatio = detail.Percent,
                    RuleCode = found!.RuleCode,
                    RuleType = found!.RuleType,
                    BindTarget = found.RuleDetails?.Where(detail => detail.ProductType == SedoProductBindType.WithPackUnit).Select(detail => new BindTargetInfo
                    {
                        ProductId = detail.ProductId,
                        ProductBaseUnitQuantityRatio = detail.Percent,
                        RuleInfo = new BindRuleInfo
                        {
                            BindType = SedoProductBindType.WithPackUnit,
                            ProductId = detail.ProductId,
                            RuleRatio = new BindRuleRatio
                            {
                                ProductBaseRatio = detail.Percent,
                                RuleCode = found!.RuleCode,
                                RuleType = found!.RuleType,
                            }
                        }
                    }).ToList() ?? new()
                }
            };
            return info;


        }, cancellationToken).IgnoreExceptionAsync();
        if (bindRules != null) BindRuleResultList.TryAdd(query, bindRules);
        return bindRules;
    }
    
    public static async Task<List<PromotionPlanMatchResultDto>?> GetAndCachePromotionsAsync(
        this ISedoOrderService orderService,
        PromotionPlanMatchRequest request)
    {
        // A covering key has the same customer, bill and distributor and a product list that
        // includes every requested product.
        var key = Results.Keys.FirstOrDefault(key => key.Contains(request));
        if ((key != null && Results.TryGetValue(key, out var cache))
            || Results.TryGetValue(request, out cache))
        {
            // For example, a cache entry for products [1,2,3] and a request for [2] return only
            // the result for product 2; a null or empty request list returns the whole list.
            return cache.Where(c => request.ProductIds == null 
                                                    || request.ProductIds.Count == 0 
                                                    || request.ProductIds.Contains(c.ProductId)).ToList();
        }

        key = RequestTasks.Keys.FirstOrDefault(key => key.Contains(request));
        if ((key != null && RequestTasks.TryGetValue(key, out var task)) 
            || RequestTasks.TryGetValue(request, out task))
        {
            // Joining a covering task returns its full, unfiltered list, which may hold other
            // products; GetPromotionAsync picks its product out afterwards.
            return await task;
        }

        if (orderService is null) return null;
        
        // Registered before it is awaited so that concurrent callers with a covered request join
        // it instead of matching again.
        Task<List<PromotionPlanMatchResultDto>?>? promotionTask = orderService.MatchPromotionAsync(request)
            .IgnoreExceptionAsync();
        RequestTasks.TryAdd(request, promotionTask);
       
        var result = await promotionTask;
        // If ClearCache ran while this match was pending, the entry is gone, TryRemove fails and
        // the older result is not cached; otherwise it replaces any earlier result for the same
        // request.
        if (RequestTasks.TryRemove(KeyValuePair.Create(request, promotionTask)) && result != null)
        {
            Results.TryRemove(request, out var _);
            Results.TryAdd(request, result);
        }
        
        RequestTasks.TryRemove(request, out var _);

        // Listeners are notified after every new match, including one whose result is null.
        EventBus.Current.SendPurchaseGiftPromotionUpdate(orderService);
        return promotionTask.Result;
    }

    /// <summary>
    /// True when request covers compare: for example, customer 1, bill 0, distributor 3 with
    /// products [4,5] covers the same ids with products [5].
    /// </summary>
    private static bool Contains(this PromotionPlanMatchRequest request, PromotionPlanMatchRequest compare)
    {
        if (request.Equals(compare)) return true;
        if (request.CustomerId != compare.CustomerId
            || request.BillId != compare.BillId
            || request.DistributorId != compare.DistributorId) return false;
        // A null product list on compare gives false; an empty one gives true, since TrueForAll on
        // an empty list returns true.
        return compare.ProductIds?.TrueForAll(id => request.ProductIds?.Contains(id) ?? false)??false;
    }
    
    public static Task<PromotionPlanMatchResultDto?> GetPromotionAsync(
        this ISedoOrderService service,
        long productId,
        long customerId, 
        long distributorId,
        long? billId,
        CancellationToken cancellationToken = default)
    {
        // A null billId becomes 0, so lookups without a bill share cache keys with bill 0.
        return service.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest
            {
                BillId = billId ?? 0,
                CustomerId = customerId,
                ProductIds = [productId],
                DistributorId = distributorId,
            })
            .ContinueWith(task =>
            {
                // Reading Result rethrows, wrapped in an AggregateException, if the promotion
                // lookup faulted.
                var list = task.Result;
                return list?.FirstOrDefault(
                    r => r.ProductId == productId);

            }, cancellationToken);
    }

    /// <summary>
    /// Reads only finished results: it never starts a match or waits for a pending one, and returns
    /// null on a miss.
    /// </summary>
    public static PromotionPlanMatchResultDto? FindPromotionByRequest(this ISedoOrderService service,
        long productId, long customerId, long distributorId, long? billId)
    {
        var request = new PromotionPlanMatchRequest
        {
            ProductIds = [productId],
            BillId = billId ?? 0,
            CustomerId = customerId,
            DistributorId = distributorId,
        };
        var key = Results.Keys.FirstOrDefault(key => key.Contains(request));
        if ((key != null && Results.TryGetValue(key, out var cache))
             || Results.TryGetValue(request, out cache))
        {
            return cache.Where(c => request.ProductIds == null 
                                    || request.ProductIds.Count == 0 
                                    || request.ProductIds.Contains(c.ProductId))
                .FirstOrDefault(result => result.ProductId == productId);
        }

        return null;
    }

    public static async Task<SeDoEditRetDto?> GetFromRemoteAsync(this ISedoOrderService orderService, long id)
    {
        // Goes straight to the remote API client, not through orderService or the caches.
        var api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        var response = await api.GetAsync(id);
        return response.HandleResponse();
    }
    
    public static async Task<List<SedoOrderItemDto>?> GetListFromRemoteAsync(
        this ISedoOrderService orderService, SedoOrderQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
    {
        var api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        
        var response = await api.GetOrderListAsync(condition, pageParams, cancellationToken);
        
        return response.HandleResponse();
    }
    
    public static async Task<SeDoQueryRetDto?> CreateWithPromotionAsync(
        this ISedoOrderService sedoOrderService,
        SeDoCreateOrUpdateDto dto
        )
    {
        // Orders with an existing id, or with any promotion-priced detail, are written remotely.
        var forceRemote = dto.OrderId is > 0 || dto.IsPromotion();

        // The cache is cleared whether the create succeeds or fails; reading Result then rethrows
        // a failure as an AggregateException.
        var found = await sedoOrderService.CreateAsync(dto, forceRemote)
            .ContinueWith(task =>
            {
                ClearCache(sedoOrderService);
                return task.Result;
            }, TaskContinuationOptions.ExecuteSynchronously);

        if (forceRemote)
        {
            // The Sedo upload-completed event is sent only after a remote write.
            LanvoBex.Mobile.DataSync.Lite.SyncLite.Instance.SendEvent(new UploadStep(UploadModule.Sedo, UploadAction.Completed));
        }
        
        return found;
    }
    
    public static async Task<bool> UpdateWithPromotionAsync(
        this ISedoOrderService sedoOrderService, long id,
        SeDoCreateOrUpdateDto dto)
    {
        // Uses the same remote rule and cache clearing as CreateWithPromotionAsync.
        var forceRemote = dto.OrderId is > 0 || dto.IsPromotion();
        
        var found = await sedoOrderService.UpdateAsync(id, dto, forceRemote)
            .ContinueWith(task =>
            {
                ClearCache(sedoOrderService);
                return task.Result;
            }, TaskContinuationOptions.ExecuteSynchronously);

        if (forceRemote)
        {
            LanvoBex.Mobile.DataSync.Lite.SyncLite.Instance.SendEvent(new UploadStep(UploadModule.Sedo, UploadAction.Completed));
        }
        
        return found;
    }
    
    public static Task<OrderOperateResult?> CancelAndClearAsync(this ISedoOrderService sedoOrderService, params long[] ids)
    {
       // Clears the caches once cancellation finishes, whether it succeeded or not, then passes on
       // the cancel result.
       return  sedoOrderService.CancelAsync(ids)
            .ContinueWith(task =>
            {
                ClearCache(sedoOrderService);
                return task.Result;
            }, TaskContinuationOptions.ExecuteSynchronously);
    }

    /// <summary>
    /// Pending promotion matches still finish for their awaiters, but their entries are gone, so
    /// their results are not cached.
    /// </summary>
    public static void ClearCache(this ISedoOrderService sedoOrderService)
    {
        Results.Clear();
        RequestTasks.Clear();

        BindRuleResultList.Clear();
        BindRuleTasks.Clear();
    }

    public static bool IsPromotion(this SeDoCreateOrUpdateDto dto)
    {
        // A null details list counts as no promotion; any detail whose price approval has a
        // positive PromotionPlanId makes it one.
        return dto.SeDoDetls?.Exists(d =>
        {
            var price = d.DetailPriceApproval;
            return price?.PromotionPlanId is > 0;
        })??false;
    }
}
