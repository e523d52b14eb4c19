namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// The values match Potential.CustomerType: All is 0, Dinner 1 through SupplyChain 5.
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// Zero is All, so an unset filter shows all.
        /// </summary>
        All = 0,
        /// <summary>
        /// 高档
        /// </summary>
        Dinner,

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
        SpecialMeal = Special,
        // Names the customer screens use.
        None = All,
    }
}
