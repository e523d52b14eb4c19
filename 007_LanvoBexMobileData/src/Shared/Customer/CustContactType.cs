namespace LanvoBex.Mobile.Data.Shared.Customer
{
    /// <summary>
    /// 联系人角色
    /// </summary>
    public enum CustContactType
    {
        /// <summary>
        /// 无(不设置)
        /// </summary>
        None = 0,
        /// <summary>
        /// 主联系人
        /// </summary>
        MainContact = 1,
        /// <summary>
        /// 送货联系人
        /// </summary>
        DeliveryContact = 2,
        FactoryAddress = 3,
    }
}
