using System.ComponentModel;

namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// 活动计数类型
    /// </summary>
    public enum ActivityCountTypeEnum
    {
        /// <summary>
        /// None (0) is the default. The other values are explicit, so their order does not matter.
        /// </summary>
        [Description("不计数")]
        None = 0,
        /// <summary>
        /// 允许修改
        /// </summary>
        [Description("允许修改")]
        AllowUpdate = 1,

        /// <summary>
        /// 固定的
        /// </summary>
        [Description("固定的")]
        Fixed = 2
    }
}
