namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 管理模式
    /// </summary>
    public enum ManagementModeEnum
    {
        /// <summary>
        ///分销
        /// </summary>
        Distributor = 1,

        /// <summary>
        /// 经销
        /// </summary>
        DirectSale = 2,

        /// <summary>
        /// 代理
        /// </summary>
        Reseller = 3
    }
}
