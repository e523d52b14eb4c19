using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 投放类型
    /// </summary>
    public enum LaunchTypeEnum
    {
        /// <summary>
        /// 未设置
        /// </summary>
        [Description("未设置")]
        NotSet = 0,

        /// <summary>
        /// 到人
        /// </summary>
        [Description("到人")]
        ToUser = 1,

        /// <summary>
        /// 到店
        /// </summary>
        [Description("到店")]
        ToCust = 2,

        /// <summary>
        /// 到人到店
        /// </summary>
        [Description("到人到店")]
        ToAll = 3,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        Other = 4,

        /// <summary>
        /// 到类型
        /// </summary>
        [Description("到类型")]
        ToCustType = 5,
        Anonymous = 6,
        Force = 7,
        // 到人到店: the submit check applies both the user and the store target (ToAll).
        [Description("到人到店")]
        HouseAndStore = ToAll,
        // 到人: the submit check (CheckToUser) applies the user target (ToUser).
        [Description("到人")]
        InHouse = ToUser,
        // 到店: the submit check (CheckToCust) applies the store target (ToCust).
        [Description("到店")]
        InStore = ToCust,
        QrCode = 11,
        Random = 12,
    }
}
