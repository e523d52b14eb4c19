namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values are not in span order: FifteenDays is 4 and comes after ThreeMonth at 3, so
    /// sorting by value does not sort by length.
    /// </summary>
    public enum LatelyVisitType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 一周
        /// </summary>
        Week = 1,
        /// <summary>
        /// 一个月
        /// </summary>
        Month = 2,
        /// <summary>
        /// 三个月
        /// </summary>
        ThreeMonth = 3,
        /// <summary>
        /// 15天
        /// </summary>
        FifteenDays = 4,
        LastweekNull = Week,
        LastMonthNull = Month,
        NearThreeMonthNull = ThreeMonth,
        SevenDays = Week,
        ThirtyDays = Month,
        NinetyDays = ThreeMonth,
        // Names the customer screens use.
        LatelyVisitDefault = All,
        Unlimited = All,
        SevenDaysNotVisit = Week,
        MonthNotVisit = Month,
        ThreeMonthNotVisit = ThreeMonth,
    }
}
