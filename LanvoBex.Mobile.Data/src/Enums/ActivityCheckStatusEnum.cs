using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Starts at 1, unlike the RENNORIX and photo check enums, where NotExecute is 0.
    /// </summary>
    public enum ActivityCheckStatusEnum
    {
        /// <summary>
        /// 已执行达标
        /// </summary>
        [Description("已执行达标")]
        Reached = 1,
        /// <summary>
        /// 未执行
        /// </summary>
        [Description("未执行")]
        NotExecute = 2,
        /// <summary>
        /// 已执行未达标
        /// </summary>
        [Description("已执行未达标")]
        NotReached = 3
    }
}
