using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Only Classification is set to 1; the rest count up, so VisitFrequency is 2 through
    /// InvestType 4.
    /// </summary>
    public enum StandardCustomerLabelType
    {
        /// <summary>
        /// 分级分类
        /// </summary>
        [Description("分级分类")]
        Classification = 1,
        /// <summary>
        /// 拜访频次
        /// </summary>
        [Description("拜访频次")]
        VisitFrequency,
        /// <summary>
        /// 农贸属性
        /// </summary>
        [Description("农贸属性")]
        FarmersMarketAttr,
        /// <summary>
        /// 费用投入方式
        /// </summary>
        [Description("费用投入方式")]
        InvestType
    }
}
