namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is Unused, so an unset coupon status reads as unused.
    /// </summary>
    public enum CustomerCouponStatusEnum
    {
        /// <summary>
        /// 未使用
        /// </summary>
        Unused = 0,
        /// <summary>
        /// 已使用
        /// </summary>
        Used = 1,
        /// <summary>
        /// 已失效
        /// </summary>
        Invalid = 2
    }
}
