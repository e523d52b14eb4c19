namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// All = 0 is a filter value; 1 to 3 select plans by day and 4 selects visits done today.
    /// </summary>
    public enum CpPlanVisitType
    {
        All = 0,
        TodayPlan = 1,
        TomorrowPlan = 2,
        AfterTomorrowPlan = 3,
        ToadyVisited = 4,
        Today = TodayPlan,
        Tomorrow = TomorrowPlan,
        Afterday = AfterTomorrowPlan,
        DayAfterTomorrowPlan = AfterTomorrowPlan,
        TodayVisit = ToadyVisited,
        Yestoday = ToadyVisited,
        // Names the customer screens use.
        TodayVisited = ToadyVisited,
        TomorrowVisit = TomorrowPlan,
        AfterTomorrow = AfterTomorrowPlan,
        AfterTomorrowVisit = AfterTomorrowPlan,
        Customer = 5,
        Other = 6,
        // An item with no plan-visit date (the Android customer list hides its plan-visit badge).
        None = All,
    }
}
