namespace LanvoBex.Mobile.Stores.Enums
{
    public enum EVisitPlanScheduleStatus
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        Audit = 1,
        Close = 2
    }
}
