using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Request.User
{
    /// <summary>
    /// The sign gives the direction of the point change. Zero is the filter for both directions,
    /// and Description supplies display text.
    /// </summary>
    public enum IntegralOperationType
    {
        /// <summary>
        /// 扣减积分
        /// </summary>
        [Description("扣减积分")]
        Decrease = -1,
        /// <summary>
        /// 全部积分
        /// </summary>
        [Description("全部积分")]
        All = 0,
        /// <summary>
        /// 获取积分
        /// </summary>
        [Description("获取积分")]
        Increase = 1
    }
}
