namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// Sedo订单子类
    /// </summary>
    public enum OrderSubTypeEnum
    {
        /// <summary>
        /// The values are fixed codes that are compared against BillTypeSubId, so they must not be
        /// renumbered.
        /// </summary>
        Normal = 17,//销售
        Return = 19,//销售退货
        SedoNormal = 25,//传单
        SedoReturn = 26,//传单退货
    }
}
