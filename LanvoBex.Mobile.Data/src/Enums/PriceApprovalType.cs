namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Null = 0 is the default.
    /// </summary>
    public enum PriceApprovalType
    {
        /// <summary>
        /// v1.0
        /// </summary>
        Null = 0,
        /// <summary>
        /// 增加
        /// </summary>
        Add = 1,
        /// <summary>
        /// 废除
        /// </summary>
        Abolition = 2,
        /// <summary>
        /// 无需审批（同 Null）
        /// </summary>
        NotNeed = Null,
        /// <summary>
        /// 指定审批人审批
        /// </summary>
        Manual = 3,
    }
}
