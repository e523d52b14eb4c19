namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 合作方式
    /// </summary>
    public enum CooperationWayType
    {
        /// <summary>
        /// All is 0 and the members after it count up, so DirectlyCash is 1 through
        /// DirectlyStrategy 4.
        /// </summary>
        All,

        /// <summary>
        /// 现结
        /// </summary>
        DirectlyCash,

        /// <summary>
        /// 赊销
        /// </summary>
        DirectlyCredit,

        /// <summary>
        /// 服务
        /// </summary>
        DirectlyService,

        /// <summary>
        /// 策略
        /// </summary>
        DirectlyStrategy,
        // Names the customer screens use.
        None = All,
        Cash = DirectlyCash,
        Credit = DirectlyCredit,
        Service = DirectlyService,
        Strategy = DirectlyStrategy,
    }
}
