namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no effective type.
    /// </summary>
    public enum CouponEffectiveType
    {
        // 指定时间
        SpecifiedTime = 1,
        // 立即生效
        Immediately = 2,
        // 延时生效
        Delayed = 3,
        // Names the coupon screens use.
        Period = SpecifiedTime,
        Fixed = SpecifiedTime,
        AssignThenX = Immediately,
        Limited = Immediately,
        DelayAssign = Delayed,
    }
}
