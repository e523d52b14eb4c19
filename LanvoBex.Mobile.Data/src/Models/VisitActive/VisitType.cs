namespace LanvoBex.Mobile.Data.Models.VisitActive
{
    /// <summary>
    /// 拜访类型
    /// </summary>
    public enum VisitType
    {
        /// <summary>
        /// 拜访类型
        /// </summary>
        Visit = 0,
        /// <summary>
        /// 活动类型
        /// </summary>
        Active = 1,
        /// <summary>
        /// 全部拜访
        /// </summary>
        All = 2,
        // Names the customer screens use.
        VISIT = Visit,
        ACTIVE = Active,
        VisitList = Visit,
        VisitIndependenceActionList = Active,
        AllList = All,
        VisitAndActive = All,
    }
}
