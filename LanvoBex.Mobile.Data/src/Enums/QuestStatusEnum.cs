using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 问卷状态
    /// </summary>
    public enum QuestStatusEnum
    {
        /// <summary>
        /// 未投放
        /// </summary>
        [Description("未投放")]
        UnLaunch = 0,

        /// <summary>
        /// 已投放
        /// </summary>
        [Description("已投放")]
        Launched = 1,

        /// <summary>
        /// 已失效
        /// </summary>
        [Description("已失效")]
        Invalid = -1,
        Draft = 2,
    }
}
