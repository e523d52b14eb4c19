/*
 * Remote side of the promotion service: each method sends its query to the IPromotionApi client
 * held by the base class and returns what HandleResponse yields from the reply. For the paged
 * coupon and customer queries, it returns only the Items of that result. No state is kept between
 * calls, so the methods can be called in any order. The one method with logic of its own is the
 * per-type coupon count, which sends one count request per type at the same time and joins the
 * answers into a dictionary.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// 促销相关远程服务实现
    /// </summary>
    public class PromotionService : BaseApiService<IPromotionApi>, IPromotionService
    {
        /// <summary>
        /// 获取秒杀时段与规则活动信息
        /// </summary>
        public async Task<List<TimesAndRulesItemDto>> GetSeckillTimesAndRulesAsync(TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default)
        {
            // Condition and token go straight to the seckill time-slot endpoint, and the unwrapped
            // list is returned unchanged.
            var response = await Client.GetPromotionMiaoshaTimesListAsync(condition, cancellationToken);
            var result = HandleResponse(response);
            return result;
        }
        /// <summary>
        /// 获取秒杀商品列表 
        /// </summary>
        public async Task<List<ProductItemDto>> GetTimeLimitSecondsListAsync(TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetPromotionMiaoshaProductsAsync(condition, cancellationToken);
            var result = HandleResponse(response);
            return result;
        }
        /// <summary>
        /// 查询商品特价活动 
        /// </summary>
        public async Task<List<SpecialActivityDto>> GetSpecialAcivityAsync(PageCondition pageCondition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetSpecialAcivityAsync(pageCondition);
            var result = HandleResponse(response);
            return result;
        }
        /// <summary>
        /// 查询特价活动商品列表 
        /// </summary>
        public async Task<List<ProductItemDto>> SearchSpeialProductAsync(SpecialQueryDto condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.SearchGetSpecialPriceProductAsync(condition, cancellationToken);
            var result = HandleResponse(response);
            return result;
        }

        /// <summary>
        /// Full-gift counterpart of the seckill time-and-rules query. It is paged by a
        /// PageCondition instead of a seckill query, but returns the same TimesAndRulesItemDto
        /// shape.
        /// </summary>
        public async Task<List<TimesAndRulesItemDto>> GetFullGiftTimesAndRulesAsync(PageCondition paginate, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetPromotionFullGiftTimesAndRulesProductAsync(paginate, cancellationToken);
            var result = HandleResponse(response);
            return result;
        }

        /// <summary>
        /// Takes the same SpecialQueryDto as the special-price product search, but calls the
        /// full-gift product endpoint.
        /// </summary>
        public async Task<List<ProductItemDto>> GetPromotionFullGiftProductAsync(SpecialQueryDto condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetPromotionFullGiftProductsAsync(condition, cancellationToken);
            var result = HandleResponse(response);
            return result;
        }

        /// <summary>
        /// 查询热销周边商品信息
        /// </summary>
        public async Task<List<ProductItemDto>> SearchHotSellingProductAsync(PageCondition paginate, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetPromotionHotSellingAroundProductAsync(paginate);
            var result = HandleResponse(response);
            return result;
        }
        /// <summary>
        /// 查询优惠券
        /// </summary>
        public async Task<List<CouponItemDto>> SearchCouponAsync(CouponQueryDto condition, int page, int size, CancellationToken cancellationToken = default)
        {
            // Page and size travel apart from the filter, wrapped in a QueryPageParams. Only the
            // Items of the paged result are returned, so any other paging data it carries is
            // dropped.
            var response = await Client.SearchCouponAsync(condition, new QueryPageParams(page, size), cancellationToken);
            var result = HandleResponse(response);
            return result.Items;
        }
        /// <summary>
        /// 获取优惠券数量
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <return>优惠券数量</return>
        public async Task<int> GetCouponCountAsync(CouponQueryDto condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetCouponCountAsync(condition, cancellationToken);
            // Returns the unwrapped count. The per-type overload below calls this once for each
            // coupon type.
            return HandleResponse(response);
        }
        /// <summary>
        /// 获取指定类型优惠券的数量
        /// </summary>
        /// <param name="types">优惠券类型</param>
        /// <param name="customerId">会员id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <return>优惠券类型与其数量键值对</return>
        public async Task<Dictionary<CouponIssueType, int>> GetCouponCountAsync(IEnumerable<CouponIssueType> types, long customerId, CancellationToken cancellationToken = default)
        {
            // Each task yields its type paired with its count, so the results can still be keyed
            // after WhenAll. WhenAll keeps the input order, not the completion order.
            var tasks = new List<Task<(CouponIssueType type, int count)>>();
            foreach (var type in types)
            {
                // Every query is fixed to in-progress coupons of this one customer; only
                // ReceiveType changes, taking the current type.
                var condition = new CouponQueryDto
                {
                    Status = CouponStatus.InProgress,
                    ReceiveType = type,
                    CustomerId = customerId
                };
                // The count call starts here without being awaited, so all requests run at the
                // same time. The continuation reads task.Result, so a failed count rethrows inside
                // it and faults that task. If the token is cancelled before the continuation runs,
                // the continuation is cancelled instead.
                tasks.Add(GetCouponCountAsync(condition, cancellationToken).ContinueWith(task => (type: type, count: task.Result), cancellationToken));
            }
            // Waits for every request. If any failed or was cancelled, the exception surfaces here
            // and no dictionary is built. With no types, WhenAll completes at once with an empty
            // array, giving an empty dictionary.
            var result = await Task.WhenAll(tasks);
            // Example: types {A, B} with counts 3 and 0 give {A: 3, B: 0}. A type listed twice
            // makes ToDictionary throw ArgumentException for the duplicate key.
            return result.ToDictionary(t => t.type, t => t.count);
        }
        /// <summary>
        /// 批量颁发优惠券到会员
        /// </summary>
        /// <param name="request">颁发优惠券请求</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>颁发结果</returns>
        public async Task<List<CouponIssueResultDto>> IssueCouponAsync(CouponIssueRequestDto request, CancellationToken cancellationToken = default)
        {
            var response = await Client.IssueCouponAsync(request, cancellationToken);
            return HandleResponse(response);
        }
        /// <summary>
        /// 获取官方券或者手工券匹配到的会员信息（手工券需要开启匹配会员才有）
        /// </summary>
        public async Task<List<CouponCustomerItemDto>> GetCouponCustomerAsync(CustomerQueryCondition condition, int page, int size, CancellationToken cancellationToken = default)
        {
            // Paging is split into a QueryPageParams as in SearchCouponAsync, and only the Items
            // of the page are returned.
            var response = await Client.GetCouponMatchedCustomerAsync(condition, new QueryPageParams(page, size), cancellationToken);
            var result = HandleResponse(response);
            return result.Items;
        }
        /// <summary>
        /// 获取已领取优惠券的会员信息
        /// </summary>
        public async Task<List<CouponRecipientInfoDto>> GetCouponRecipientAsync(CustomerQueryCondition condition, int page, int size, CancellationToken cancellationToken = default)
        {
            // Same call shape as the matched-customer query above, but it asks for customers who
            // have already received the coupon.
            var response = await Client.GetCouponRecipientAsync(condition, new QueryPageParams(page, size), cancellationToken);
            var result = HandleResponse(response);
            return result.Items;
        }
        /// <summary>
        /// 根据商品查询是否有赠品满赠活动
        /// </summary>
        public async Task<List<FullGiftActivityDto>> QueryFullGifActivitiesAsync(PurchaseGiftRequestDto request, CancellationToken cancellationToken = default)
        {
            // Forwards the purchase request and returns the unwrapped list of matching full-gift
            // activities.
            return HandleResponse(await Client.QueryFullGifActivitiesAsync(request, cancellationToken));
        }
    }
}
