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
        // Names the visit activity lists use: a visit, an on-site activity, and a subsidiary customer's activity.
        Common = Visit,
        OnSite = Active,
        SubsidiaryCustomer = Active,
        // Names the KA visit screens use: a visit, and the list filter's default.
        拜访 = Visit,
        行程 = Default,
        // Names the customer screens use.
        ALL = All,
        VISIT = Visit,
        ACTIVE = Active,
        Collect = 5,
        SpecialActivity = 6,
    }
}
