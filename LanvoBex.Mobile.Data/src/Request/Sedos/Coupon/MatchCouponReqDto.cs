/*
 * Asks which coupons of one coupon set match a customer's item details, optionally for a given
 * bill id.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Sedos.Coupon
{
    public class MatchCouponReqDto
    {
        public long CouponSetId { get; set; }

        public long CustomerId { get; set; }

        public long? BillId { get; set; }

        public List<MatchCouponDetailReqDto> Details{ get; set; }
    }
}
