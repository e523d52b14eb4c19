using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// None = 0 has no description, and the priorities run 1 to 4 from most urgent to waiting for
    /// notice.
    /// </summary>
    public enum SedoOrderPriority
    {
        None = 0,

        /// <summary>
        /// 当日加急
        /// </summary>
        [Description("当日加急")]
        SameDayExpediting = 1,

        /// <summary>
        /// 加急
        /// </summary>
        [Description("加急")]
        Expediting = 2,

        /// <summary>
        /// 正常配送
        /// </summary>
        [Description("正常配送")]
        Normal = 3,

        /// <summary>
        /// 等通知送货
        /// </summary>
        [Description("等通知送货")]
        WaitDeliveryNotice = 4,
        // Names the sale and purchase screens use.
        Emergency = SameDayExpediting,
        Important = Expediting,
        MarketingResearch = Normal,
    }
}
