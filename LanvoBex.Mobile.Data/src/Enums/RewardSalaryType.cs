namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values 1 to 4 are explicit, so a default of zero matches no reward type.
    /// </summary>
    public enum RewardSalaryType
    {
        /// <summary>
        /// 新开户
        /// </summary>
        ACCOUNT_OPEN = 1,
        /// <summary>
        /// 上产品线
        /// </summary>
        PRODUCTLINE = 2,
        /// <summary>
        /// 产品入店
        /// </summary>
        PRODUCT_IMPLANTATION = 3,
        /// <summary>
        /// 已拜访
        /// </summary>
        VISIT = 4
    }
}
