namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户合作选项
    /// </summary>
    public enum CustomerCooperationOptionEnum
    {
        /// <summary>
        /// 合作客户
        /// </summary>
        HaveCooperation = 1,

        /// <summary>
        /// 现渠消费品
        /// </summary>
        ConsProductCust = 2,

        /// <summary>
        /// 潜在客户
        /// </summary>
        PotentialCust = 3
    }
}
