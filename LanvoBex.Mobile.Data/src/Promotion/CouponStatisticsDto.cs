using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Promotion
{
    /// <summary>
    /// 客户优惠券统计数据
    /// </summary>
    public class CouponCustomerStatisticsDto
    {
        /// <summary>
        /// Customer and coupon this statistics row belongs to.
        /// </summary>
        public long CustomerId { get; set; }

        public long CouponId { get; set; }

        /// <summary>
        /// Keeps the same JSON key, ReveiveCount, as the sender statistics, which maps it onto
        /// ReceivedCount.
        /// </summary>
        public int ReveiveCount { get; set; }
        /// <summary>
        /// 已领取金额
        /// </summary>
        public decimal ReceiveSumAmount { get; set; }
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int UsedCount { get; set; }
        /// <summary>
        /// 已使用金额
        /// </summary>
        public decimal UsedSumAmount { get; set; }
    }

    /// <summary>
    /// 销售员优惠券统计数据
    /// </summary>
    public class CouponSenderStatisticsDto
    {
        /// <summary>
        /// Sales rep and coupon this statistics row belongs to.
        /// </summary>
        public long SenderId { get; set; }

        public long CouponId { get; set; }
        /// <summary>
        /// 已领取数量
        /// </summary>
        [JsonProperty("ReveiveCount")]
        public int ReceivedCount { get; set; }
        /// <summary>
        /// 已领取金额
        /// </summary>
        public decimal ReceiveSumAmount { get; set; }
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int UsedCount { get; set; }
        /// <summary>
        /// 已使用金额
        /// </summary>
        public decimal UsedSumAmount { get; set; }
    }

}
