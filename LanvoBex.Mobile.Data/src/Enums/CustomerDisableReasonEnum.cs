namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values 1 to 6 are explicit and zero matches no reason, so an unset reason has no name.
    /// </summary>
    public enum CustomerDisableReasonEnum
    {
        /// <summary>
        /// 停业
        /// </summary>
        Close = 1,

        /// <summary>
        /// 标转自
        /// </summary>
        StandardMarketSwitch = 2,

        /// <summary>
        /// 装修
        /// </summary>
        FitmentClose = 3,

        /// <summary>
        /// 欠款
        /// </summary>
        DebtClose = 4,

        /// <summary>
        /// 重复
        /// </summary>
        Repetition = 5,

        /// <summary>
        /// 其他
        /// </summary>
        Other = 6
    }
}
