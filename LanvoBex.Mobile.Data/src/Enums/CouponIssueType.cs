namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no issue type.
    /// </summary>
    public enum CouponIssueType
    {
        /// <summary>
        /// 正常发放
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 分享发放
        /// </summary>
        Share = 2
    }
}
