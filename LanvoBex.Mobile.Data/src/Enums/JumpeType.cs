namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no jump target.
    /// </summary>
    public enum JumpeType
    {
        /// <summary>
        /// 跳转到客户管理
        /// </summary>
        TypeCustomer = 1,
        /// <summary>
        /// 跳转到已选客户
        /// </summary>
        TypeSelectedCustomer =2
    }
}
