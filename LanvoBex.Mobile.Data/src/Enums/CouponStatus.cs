namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values follow the coupon lifecycle order 1, 2, 3, and zero matches no status.
    /// </summary>
    public enum CouponStatus
    {
        // 未开始
        NotStart = 1,
        // 进行中
        InProgress = 2,
        // 已结束
        Over = 3,
        // Names the coupon screens use.
        Started = InProgress,
        Invalid = Over,
    }
}
