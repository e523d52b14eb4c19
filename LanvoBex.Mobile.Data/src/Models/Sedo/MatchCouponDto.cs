/*
 * Holds one customer coupon as matched for an order: the ids of the company, distributor contract,
 * distributor, branch, price set and customer it belongs to, its face amount and threshold,
 * status, validity window and two repeat-use flags. It has no logic, so every rule about these
 * values lies with whoever fills or reads it.
 */
using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class MatchCouponDto
    {
        public long Id { get; set; }

        public long CompanyId { get; set; }

        public long DistributorContractId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        public long PriceSetId { get; set; }

        public long CustomerId { get; set; }

        public long CouponId { get; set; }

        /// <summary>
        /// 优惠券发放人
        /// </summary>
        public long SenderId { get; set; }

        /// <summary>
        /// 优惠券来源Id
        /// </summary>
        public long SedoId { get; set; }

        public CouponTypeEnum Type { get; set; }

        public int ApplyType { get; set; }

        /// <summary>
        /// Unlike the effective window, both of these times are nullable, so readers must check
        /// HasValue first.
        /// </summary>
        public DateTime? ReceiveTime { get; set; }

        public DateTime? UseTime { get; set; }

        public decimal Amount { get; set; }

        public decimal ThresholdAmount { get; set; }

        public CustomerCouponStatusEnum Status { get; set; }

        public DateTime EffectiveBeginTime { get; set; }

        public DateTime EffectiveEndTime { get; set; }

        public bool IsAllowSampleTypeRepeat { get; set; }

        public bool IsAllowSelfRepeat { get; set; }

        public string CouponName { get; set; }

        public string? Description { get; set; }

        public long? GartedorCheckId { get; set; }

        public long? RennorixCouponId { get; set; }
    }
}
