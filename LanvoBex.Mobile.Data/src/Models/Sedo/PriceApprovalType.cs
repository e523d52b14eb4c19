namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Kind of price approval request. Members take their default integer values, so Null is 0.
    /// </summary>
    public enum PriceApprovalType
    {
        /// <summary>
        /// Zero value: no request kind set.
        /// </summary>
        Null,

        /// <summary>
        /// 新增
        /// </summary>
        Add,

        /// <summary>
        /// 废止
        /// </summary>
        Abolition,
        // Names the sale and purchase screens use.
        None = Null,
        XiApproval = Add,
    }
}
