namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 时间线常量
    /// </summary>
    public partial class TimelineConst
    {
        /// <summary>
        /// 销售提单
        /// <Term>销售订单</Term>
        /// </summary>
        public const string SaleOrder = "销售订单";

        /// <summary>
        /// 销售运单
        /// <Term>销售提单</Term>
        /// </summary>
        public const string SedoOrder = "销售提单";

        /// <summary>
        /// 开始拜访
        /// </summary>
        public const string VisitStart = "开始拜访";

        /// <summary>
        /// 结束拜访
        /// </summary>
        public const string VisitFinish = "结束拜访";

        /// <summary>
        /// 客户信息更新
        /// </summary>
        public const string CustomerUpdate = "客户信息更新";

        /// <summary>
        /// 活动检查
        /// </summary>
        public const string ActivityCheck = "活动检查";

        /// <summary>
        /// 销售标准
        /// </summary>
        public const string SaleStandard = "销售标准";

        /// <summary>
        /// Survey entry of the visit timeline; like the others, the value is the Chinese text
        /// itself rather than a separate key.
        /// </summary>
        public const string Questionnaire = "问卷调查";
    }
}
