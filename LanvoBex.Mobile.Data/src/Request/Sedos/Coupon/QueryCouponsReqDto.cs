/*
 * Requests the coupons that belong to the listed coupon set ids.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Sedos.Coupon
{
    public class QueryCouponsReqDto
    {
        /// <summary>
        /// 券集ids
        /// </summary>
        public List<long> CouponSetIds { get; set; }
    }
}
