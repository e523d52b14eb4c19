using System.ComponentModel;

namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// 公司归属类型
    /// </summary>
    public enum BelongTypeEnum
    {
        /// <summary>
        /// None carries no Description attribute, unlike Group and Distributor.
        /// </summary>
        None = 0,
        /// <summary>
        /// 集团
        /// </summary>
        [Description("集团")]
        Group = 1,
        /// <summary>
        /// 经销商
        /// </summary>
        [Description("经销商")]
        Distributor = 2
    }
}
