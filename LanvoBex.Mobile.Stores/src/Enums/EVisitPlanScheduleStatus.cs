namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// Starts at 1, so the default value 0 is not a member.
    /// </summary>
    public enum EVisitPlanScheduleStatus
    {
        /// <summary>
        /// 审核（草稿or被舍弃）
        /// </summary>
        Audit = 1,

        /// <summary>
        /// 关闭
        /// </summary>
        Close = 2,
    }
}
