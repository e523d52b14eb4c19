namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values are product line codes: the first three are about 1000 and the last two about
    /// 100000000, so they must match the codes exactly.
    /// </summary>
    public enum ProductLines
    {
        /// <summary>
        /// 油类小包
        /// </summary>
        OilSmallPack = 1002,

        /// <summary>
        /// 米类小包
        /// </summary>
        RicePack = 1003,

        /// <summary>
        /// 面粉小包
        /// </summary>
        FlourPack = 1004,
        /// <summary>
        /// 调味品&酱油
        /// </summary>
        SeasoningOilAndSauce = 100000233,
        /// <summary>
        /// 面条小包
        /// </summary>
        NoodlePack = 100000217
    }
}
