/*
 * Declares the promotion and coupon HTTP calls that Refit implements, each a POST to a path
 * relative to the client's base address. The interface holds no state. The flash-sale,
 * special-price, gift and hot-sale methods read storefront listings and return
 * TimesAndRulesItemDto, SpecialActivityDto or ProductItemDto lists. The coupon region searches,
 * counts and issues coupons and looks up matching customers and recipients. Paged coupon and
 * customer searches send their condition as the body and QueryPageParams in the query string.
 * Several storefront listings instead carry their paging inside a PageCondition body.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// One condition type serves both a list and its products. GetPromotionMiaoshaTimesListAsync
    /// and GetPromotionMiaoshaProductsAsync share TimeLimitSecondsKillQueryDto.
    /// SearchGetSpecialPriceProductAsync and GetPromotionFullGiftProductsAsync share
    /// SpecialQueryDto. CouponQueryDto feeds both SearchCouponAsync and GetCouponCountAsync, so a
    /// count and a page can be fetched with one filter. GetPromotionHotSellingAroundProductAsync
    /// defaults its PageCondition to null and can be called with no arguments.
    /// GetCouponMatchedCustomerAsync and GetCouponRecipientAsync take the same
    /// CustomerQueryCondition but return different item types.
    /// </summary>
    public interface IPromotionApi
    {
        /// <summary>
        /// 获取秒杀时间轮次:/api/shop/secondpage/miaosha
        /// </summary>
        [Post("/mobile/api/shop/secondpage/miaosha")]
        Task<ApiResponse<List<TimesAndRulesItemDto>>> GetPromotionMiaoshaTimesListAsync(TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取秒杀活动关联商品:/api/shop/secondpage/miaosha/products
        /// </summary>
        [Post("/mobile/api/shop/secondpage/miaosha/products")]
        Task<ApiResponse<List<ProductItemDto>>> GetPromotionMiaoshaProductsAsync([Body] TimeLimitSecondsKillQueryDto condition, CancellationToken cancellationToken = default);


        /// <summary>
        /// 获取特价商品：/api/shop/secondpage/special
        /// </summary>
        [Post("/mobile/api/shop/secondpage/special")]
        Task<ApiResponse<List<SpecialActivityDto>>> GetSpecialAcivityAsync([Body] PageCondition paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取满折活动关联商品:/api/shop/secondpage/special/products
        /// </summary>
        [Post("/mobile/api/shop/secondpage/special/products")]
        Task<ApiResponse<List<ProductItemDto>>> SearchGetSpecialPriceProductAsync([Body] SpecialQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        ///获取获取赠品梯度折扣记录:/api/shop/secondpage/gift
        /// </summary>
        [Post("/mobile/api/shop/secondpage/gift")]
        Task<ApiResponse<List<TimesAndRulesItemDto>>> GetPromotionFullGiftTimesAndRulesProductAsync([Body] PageCondition paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获满折相关商品:/api/shop/secondpage/gift/products
        /// </summary>
        [Post("/mobile/api/shop/secondpage/gift/products")]
        Task<ApiResponse<List<ProductItemDto>>> GetPromotionFullGiftProductsAsync(SpecialQueryDto condition, CancellationToken cancellationToken = default);


        /// <summary>
        /// 获取热售商品:/api/shop/secondpage/hotsalearound
        /// </summary>
        [Post("/mobile/api/shop/secondpage/hotsalearound")]
        Task<ApiResponse<List<ProductItemDto>>> GetPromotionHotSellingAroundProductAsync([Body] PageCondition paginate = null, CancellationToken cancellationToken = default);

        #region 优惠券

        /// <summary>
        /// 员工搜索优惠券列表
        /// </summary>
        [Post("/mobile/api/shop/coupon/employee/search")]
        Task<ApiResponse<PagedResultDto<CouponItemDto>>> SearchCouponAsync([Body] CouponQueryDto condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 员工获取优惠券数量
        /// </summary>
        [Post("/mobile/api/shop/coupon/employee/count")]
        Task<ApiResponse<int>> GetCouponCountAsync([Body] CouponQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 优惠券下发
        /// </summary>
        [Post("/mobile/api/shop/coupon/receive/employee")]
        Task<ApiResponse<List<CouponIssueResultDto>>> IssueCouponAsync([Body] CouponIssueRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取优惠券下发匹配客户
        /// </summary>
        [Post("/mobile/api/basedata/customers/shop/normal/search")]
        Task<ApiResponse<PagedResultDto<CouponCustomerItemDto>>> GetCouponMatchedCustomerAsync([Body] CustomerQueryCondition condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 优惠券员工查询客户优惠券数据
        /// </summary>
        [Post("/mobile/api/basedata/customers/shop/coupon/search")]
        Task<ApiResponse<PagedResultDto<CouponRecipientInfoDto>>> GetCouponRecipientAsync([Body] CustomerQueryCondition condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);
        #endregion

        /// <summary>
        /// 赠品活动查询
        /// </summary>
        [Post("/mobile/api/shop/promotion/desc")]
        Task<ApiResponse<List<Data.Models.Sedo.Promotion.FullGiftActivityDto>>> QueryFullGifActivitiesAsync([Body] PurchaseGiftRequestDto request, CancellationToken cancellationToken = default);
    }
}
