namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户账户状态
    /// </summary>
    public enum StatusEnum
    {
        /// <summary>
        /// 已审核
        /// </summary>
        Approved = 1,

        /// <summary>
        /// 冻结
        /// </summary>
        Frozen = 2,
    }
}
