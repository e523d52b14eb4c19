namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 潜在客户类型
    /// </summary>
    public enum FbCustomerSmallType
    {
        /// <summary>
        ///供应链公司
        /// </summary>
        SupplyChainCompany = 121
    }
}
