using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using Newtonsoft.Json;
using System;

namespace LanvoBex.Mobile.Data.Promotion
{
    /// <summary>
    /// Coupon as returned to the app; the id comes from BaseDto&lt;long&gt;.
    /// </summary>
    public class CouponItemDto : BaseDto<long>
    {
        /// <summary>
        /// Owning company, distributor contract and distributor ids.
        /// </summary>
        public long CompanyId { get; set; }
        public long DistributorContractId { get; set; }
        public long DistributorId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// 优惠券金额 固定金额可用 随机金额随机，随机金额时该值为基准
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 优惠券使用的门槛金额,满足这个金额之后 才可以使用
        /// </summary>
        public decimal ThresholdAmount { get; set; }
        /// <summary>
        /// Current coupon status.
        /// </summary>
        public CouponStatus Status { get; set; }

        /// <summary>
        /// Sent and received on the wire as "ReceiveType"; renaming the property does not change
        /// the JSON key.
        /// </summary>
        [JsonProperty("ReceiveType")]
        public CouponIssueType IssueType { get; set; }

        /// <summary>
        /// 发行人/发行人发送的该优惠券总数
        /// </summary>
        public int SenderTotalCount { get; set; }
        /// <summary>
        /// 某张优惠券发行的总数量
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        ///已领取数量
        /// </summary>
        public int ReceivedCount { get; set; }
        /// <summary>
        /// 剩余数量
        /// </summary>
        public int RemainingCount => TotalCount - ReceivedCount;
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int UsedCount { get; set; }

        /// <summary>
        /// 有效时间 0.固定时间 1.延期时间 2.相对时间
        /// </summary>
        [JsonProperty("EffectiveTimingType")]
        public CouponEffectiveType EffectiveType { get; set; }

        /// <summary>
        /// 有效期开始时间
        /// </summary>
        public DateTime? EffectiveBeginTime { get; set; }

        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public DateTime? EffectiveEndTime { get; set; }

        /// <summary>
        /// 延后天数(某天后开始)
        /// </summary>
        public int? EffectiveDelayDays { get; set; }

        /// <summary>
        /// 有效天数(顺延 领取后X天有效开始)
        /// </summary>
        public int? EffectiveDays { get; set; }

        /// <summary>
        /// 领取开始时间
        /// </summary>
        public DateTime? ReceiveBeginTime { get; set; }

        /// <summary>
        /// 领取结束时间
        /// </summary>
        public DateTime? ReceiveEndTime { get; set; }
        /// <summary>
        /// Sent and received on the wire as "ApplyType"; renaming the property does not change the
        /// JSON key.
        /// </summary>
        [JsonProperty("ApplyType")]
        public CouponUsageScope UsageScope { get; set; }
        /// <summary>
        /// 同类型样品下，是否允许重复领取 UsageScope=2 是 否
        /// </summary>
        public bool IsAllowSampleTypeRepeat { get; set; }
        /// <summary>
        /// 自身是否允许重复领取  UsageScope=2 是 否
        /// </summary>
        public bool IsAllowSelfRepeat { get; set; }
        /// <summary>
        ///单人最多领取 UsageScope=2 多少张
        /// </summary>
        public int MaxReceiveQuantity { get; set; }
        /// <summary>
        /// 领取优惠券最大金额
        /// </summary>
        public decimal SingleMaxReceiveAmount { get; set; }
        /// <summary>
        /// Free-text description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 客户优惠券统计，客户端需要额外请求接口获取
        /// 使用客户端发行时 再进行赋值，请勿使用CouponItemDto直接使用
        /// 仅当IsNeedStatistics = true 时返回数据
        /// </summary>
        public CouponCustomerStatisticsDto CustomerStatistics { get; set; }
        /// <summary>
        /// 发行人（销售员）统计，统计数据在临期优惠券预警才需要
        /// 仅当IsNeedStatistics = true 时返回数据
        /// </summary>
        public CouponSenderStatisticsDto SenderStatistics { get; set; }
    }
}
