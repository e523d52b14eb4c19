namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// ALL = -1 is a filter value, and OTHER = 9 leaves 4 to 8 with no member.
    /// </summary>
    public enum SalaryType
    {
        /// <summary>
        /// 全部
        /// </summary>
        ALL = -1,

        /// <summary>
        /// 基本工资
        /// </summary>
        BASIC = 1,

        /// <summary>
        /// 提成
        /// </summary>
        COMMISSION = 2,

        /// <summary>
        /// 奖金
        /// </summary>
        BONUS = 3,

        /// <summary>
        /// 其他
        /// </summary>
        OTHER = 9
    }
}
