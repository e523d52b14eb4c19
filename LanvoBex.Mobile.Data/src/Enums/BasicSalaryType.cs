namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 基本工资设置方式
    /// </summary>
    public enum BasicSalaryType
    {
        /// <summary>
        /// 固定工资
        /// </summary>
        FIXED = 1,
        /// <summary>
        /// 按出勤
        /// </summary>
        ATTENDANCE = 2,
        /// <summary>
        /// 按拜访
        /// </summary>
        VISIT = 3,
    }
}
