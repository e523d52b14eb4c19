using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Starts at 1; 0 is not defined.
    /// </summary>
    public enum ActivityCheckTypeEnum
    {
        /// <summary>
        /// 活动检查
        /// </summary>
        [Description("活动检查")]
        ActivityCheck = 1,
        /// <summary>
        /// 照片检查
        /// </summary>
        [Description("照片检查")]
        PhotoCheck = 2,
        /// <summary>
        /// KMIS检查
        /// </summary>
        [Description("KMIS检查")]
        RENNORIXCheck = 3,
        /// <summary>
        /// 拜访检查
        /// </summary>
        [Description("拜访检查")]
        Visit = 4,
        /// <summary>
        /// 活动检查（同 ActivityCheck）
        /// </summary>
        [Description("活动检查")]
        Received = ActivityCheck,
    }
}
