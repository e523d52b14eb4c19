/*
 * Declares the asynchronous promotion queries used by the mobile client: flash-sale sessions and
 * rules, special-price activities and products, full-gift gifts and rules, hot-selling products,
 * coupon search, counting and issuing, coupon customer and recipient lookups, and shopping
 * full-gift activities. Every method returns a Task and takes an optional cancellation token. The
 * interface holds no state of its own, and its signatures require no call order.
 */
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Promotion service contract. Most list queries page through a PageCondition or a query DTO,
    /// while the coupon and customer lookups take explicit page and size numbers.
    /// </summary>
    public interface IPromotionService
    {
        /// <summary>
        /// 获取秒杀活动场次和规则
        /// </summary>
        /// <param name="condition">迭代 status 为必填写项</param>
        /// <returns></returns>
        Task<List<TimesAndRulesItemDto>> GetSeckillTimesAndRulesAsync(TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取秒杀活动列表
        /// </summary>
        /// <returns></returns>
        Task<List<ProductItemDto>> GetTimeLimitSecondsListAsync(TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询当前门店特价活动及产品
        /// </summary>
        /// <param name="pageCondition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<SpecialActivityDto>> GetSpecialAcivityAsync(PageCondition pageCondition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询特价产品（查询后台活动管理-促销管理-特价管理-特价促销的商品数据）
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductItemDto>> SearchSpeialProductAsync(SpecialQueryDto condition, CancellationToken cancellationToken = default);
    
        /// <summary>
        /// 获取促销满赠赠品
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductItemDto>> GetPromotionFullGiftProductAsync(SpecialQueryDto condition, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取促销满赠场次和规则
        /// </summary>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<TimesAndRulesItemDto>> GetFullGiftTimesAndRulesAsync(PageCondition paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 热销活动商品
        /// </summary>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ProductItemDto>> SearchHotSellingProductAsync(PageCondition paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// Pages coupons with separate page and size numbers, filtered by the same CouponQueryDto
        /// type that the single-total count overload below takes.
        /// </summary>
        Task<List<CouponItemDto>> SearchCouponAsync(CouponQueryDto condition, int page, int size, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns one total for a coupon filter rather than a page of items.
        /// </summary>
        Task<int> GetCouponCountAsync(CouponQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Overload that counts coupons for one customer, returning a dictionary keyed by issue
        /// type instead of a single total.
        /// </summary>
        Task<Dictionary<CouponIssueType, int>> GetCouponCountAsync(IEnumerable<CouponIssueType> types, long customerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Issues coupons from one request and returns a list of result items rather than a single
        /// success flag.
        /// </summary>
        Task<List<CouponIssueResultDto>> IssueCouponAsync(CouponIssueRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Pages customers for coupon use with a customer query condition plus explicit page and
        /// size numbers.
        /// </summary>
        Task<List<CouponCustomerItemDto>> GetCouponCustomerAsync(CustomerQueryCondition condition, int page, int size, CancellationToken cancellationToken = default);

        /// <summary>
        /// Uses the same customer filter and paging shape as the customer lookup above, but returns
        /// coupon recipient info items.
        /// </summary>
        Task<List<CouponRecipientInfoDto>> GetCouponRecipientAsync(CustomerQueryCondition condition, int page, int size, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询购物满赠活动
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<FullGiftActivityDto>> QueryFullGifActivitiesAsync(PurchaseGiftRequestDto request, CancellationToken cancellationToken = default);
    }
}
