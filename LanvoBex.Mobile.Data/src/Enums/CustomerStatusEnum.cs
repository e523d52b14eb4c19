namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户状态
    /// </summary>
    public enum CustomerStatusEnum
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 新增审核
        /// </summary>
        New = 1,

        /// <summary>
        /// 更新审核
        /// </summary>
        Update = 2
    }
}
