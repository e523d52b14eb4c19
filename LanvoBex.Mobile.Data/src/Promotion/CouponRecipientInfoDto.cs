namespace LanvoBex.Mobile.Data.Promotion
{
    /// <summary>
    /// 优惠券-接收人信息
    /// </summary>
    public class CouponRecipientInfoDto
    {
        /// <summary>
        ///    接收人信息
        /// </summary>
        public CouponCustomerItemDto Customer { get; set; }
        /// <summary>
        /// 客户优惠券统计
        /// </summary>
        public CouponCustomerStatisticsDto CouponStatistics { get; set; }
    }
}
