namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// Each value is the check item name text itself, not a key. Being const, it is baked into
    /// callers at compile time, so rewording one requires a rebuild of every assembly that uses it.
    /// </summary>
    public class TimelineConst
    {
        /// <summary>
        ///销售单行为检查项名称
        /// </summary>
        public const string SaleOrder = "销售订单";

        /// <summary>
        /// 销售单行为检查项名称
        /// </summary>
        public const string SedoOrder = "销售提单";

        /// <summary>
        ///开始拜访行为检查项名称
        /// </summary>
        public const string VisitStart = "开始拜访";

        /// <summary>
        ///结束拜访行为检查项名称
        /// </summary>
        public const string VisitFinish = "结束拜访";

        /// <summary>
        ///客户信息更新行为检查项名称
        /// </summary>
        public const string CustomerUpdate = "客户信息更新";

        /// <summary>
        ///活动检查行为检查项名称
        /// </summary>
        public const string ActivityCheck = "活动检查";

        /// <summary>
        ///销售标准行为检查项名称
        /// </summary>
        public const string SaleStandard = "销售标准";

        /// <summary>
        ///问卷调查行为检查项名称
        /// </summary>
        public const string Questionnaire = "问卷调查";
    }
}
