namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// Values are sparse (17, 19, 25, 26); casting any other number gives an unnamed value.
    /// </summary>
    public enum OrderSubTypeEnum
    {
        /// <summary>
        /// 常规销售订单
        /// </summary>
        Normal = 17,

        /// <summary>
        /// 销售退货订单
        /// </summary>
        Return = 19,

        /// <summary>
        /// SEDO订单
        /// </summary>
        SedoNormal = 25,

        /// <summary>
        /// SEDO退货
        /// </summary>
        SedoReturn = 26
    }
}
