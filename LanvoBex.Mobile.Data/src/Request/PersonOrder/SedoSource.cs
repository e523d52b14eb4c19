namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    /// <summary>
    /// The values are single bits (1, 8, 32, 128, 16384, 131072), so each source keeps a distinct
    /// bit. Any new source needs an unused power of two.
    /// </summary>
    public enum SedoSource
    {
        /// <summary>
        /// KDSX来源
        /// </summary>
        KDSX = 1,
        /// <summary>
        /// 移动app单据：
        /// </summary>
        KdsxMobile = 32,
        /// <summary>
        /// CALTARO1订单
        /// </summary>
        LANVOBEX = 128,
        /// <summary>
        /// ZALNOTIX单据
        /// </summary>
        ZALNOTIX = 8,
        /// <summary>
        /// 范销APP
        /// </summary>
        VanSale = 16384,
        /// <summary>
        /// 门店 131072
        /// </summary>
        Shop = 131072,
    }
}
