/*
 * Filter for a coupon lookup by sender, status, optional issue type, optional distributor and
 * coupon ids, and a customer; IsNeedStatistics starts as true unless the caller clears it.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Promotion
{
    public class CouponQueryDto
    {
        /// <summary>
        /// Nullable, so the distributor can be left unset, while SenderId and CustomerId are plain
        /// longs that are 0 when unset.
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 销售员Id
        /// </summary>
        public long SenderId { get; set; }

        /// <summary>
        /// 优惠券状态
        /// </summary>
        public CouponStatus Status { get; set; }

        /// <summary>
        /// 领取/发行类型
        /// </summary>
        public CouponIssueType? ReceiveType { get; set; }

        public List<long> CouponIds { get; set; }
        /// <summary>
        /// 是否需要额外统计
        /// </summary>
        public bool IsNeedStatistics { get; set; } = true;

        /// <summary>
        /// 客户Id，如果有值，统计对应的优惠券领取数量，已审核订单-优惠券抵扣统计
        /// </summary>
        public long CustomerId { get; set; }

    }
}
