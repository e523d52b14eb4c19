namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// State of a price approval request; members keep default integer values starting at 0.
    /// </summary>
    public enum PriceApprovalStatus
    {
        /// <summary>
        /// Zero value, also the default for an unset field: not submitted for review.
        /// </summary>
        Not,

        /// <summary>
        /// 审核中
        /// </summary>
        Checking,

        /// <summary>
        /// 审核通过
        /// </summary>
        Pass,

        /// <summary>
        /// 审核不通过
        /// </summary>
        NoPass
    }
}
