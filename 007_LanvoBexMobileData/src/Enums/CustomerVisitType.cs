namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// All = 0 is a filter value for every customer.
    /// </summary>
    public enum CustomerVisitType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 已拜访
        /// </summary>
        Visit = 1,
        /// <summary>
        /// 已激活
        /// </summary>
        Active = 2,

        AccountManagerVisit = 3,

        UserVisit = 4,
        // Names the Core code uses.
        Activity = Active,
        Default = All,
    }
}
