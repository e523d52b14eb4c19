namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// All = 0 is the filter for every label; value 9 is used for UnCooperation, so 5 to 8 have no
    /// member.
    /// </summary>
    public enum CustomerLabelState
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,

        /// <summary>
        /// 活跃门店
        /// </summary>
        Active = 1,

        /// <summary>
        /// 失联门店
        /// </summary>
        Loss = 2,

        /// <summary>
        /// 已合作
        /// </summary>
        Cooperation = 3,

        /// <summary>
        /// WillLoss = 4 is the only member with no description.
        /// </summary>
        WillLoss = 4,

        /// <summary>
        /// 未合作
        /// </summary>
        UnCooperation = 9,
        Churn = Loss,
        Customer = Cooperation,
        Norelated = UnCooperation,
        // Names the Core code uses.
        Incomplete = 10,
        // Names the customer screens use.
        NotCoorperation = UnCooperation,
    }
}
