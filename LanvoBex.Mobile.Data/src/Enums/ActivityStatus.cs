namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户陈列活动状态（customer.ActivityStatus）
    /// </summary>
    public enum ActivityStatus
    {
        /// <summary>
        /// 无活动
        /// </summary>
        NoActivity = 1,

        /// <summary>
        /// 待检查
        /// </summary>
        ActivityUnChecked = 2,

        /// <summary>
        /// 已检查
        /// </summary>
        ActivityChecked = 3,

        /// <summary>
        /// 部分检查（同时计入待检查与已检查）
        /// </summary>
        ActivityPass = 4,
    }
}
