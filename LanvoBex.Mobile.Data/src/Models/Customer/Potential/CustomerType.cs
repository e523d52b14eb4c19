namespace LanvoBex.Mobile.Data.Models.Customer.Potential
{
    /// <summary>
    /// Only All and Dinner are set; Group counts on from 2 through SupplyChain 5, the same as
    /// Kv.CustomerType.
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All =0,

        /// <summary>
        /// 高档
        /// </summary>
        Dinner=1,

        /// <summary>
        /// 团膳
        /// </summary>
        Group,

        /// <summary>
        /// 快餐
        /// </summary>
        Fast,

        /// <summary>
        /// 特通
        /// </summary>
        Special,

        /// <summary>
        /// 供应链
        /// </summary>
        SupplyChain,
        // Names the Core code uses.
        DinnerMeal = Dinner,
        GroupMeal = Group,
        FastMeal = Fast,
        SpecialMeal = Special
    }
}
