namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 终端活跃度指标
    /// </summary>
    public enum TerminalActiveType
    {
        /// <summary>
        /// 食用油
        /// </summary>
        Oil,

        /// <summary>
        /// 大米
        /// </summary>
        Rice,

        /// <summary>
        /// 日化
        /// </summary>
        DailyChemicals,

        /// <summary>
        /// 酱油/调味油
        /// </summary>
        Sauce,

        /// <summary>
        /// 折合成本合计
        /// </summary>
        Cost
    }
}
