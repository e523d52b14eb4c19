namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no standard type.
    /// </summary>
    public enum SaleStandardType
    {
        /// <summary>
        /// 总部
        /// </summary>
        Headquarters = 1,

        /// <summary>
        /// ORG
        /// </summary>
        Org = 2,
        /// <summary>
        /// 原始标准（总部制定）
        /// </summary>
        Original = Headquarters
    }
}
