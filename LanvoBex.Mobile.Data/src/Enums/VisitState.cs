namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is Visited, so an unset state reads as visited; CpVisitState uses zero for not visited.
    /// </summary>
    public enum VisitState
    {
        /// <summary>
        /// 已拜访
        /// </summary>
        Visited=0,
        /// <summary>
        /// 未拜访
        /// </summary>
        NotVisit=1,
        // Names the customer screens use.
        HasVisit = Visited,
        IsVisitState = NotVisit,
        NoVisitState = Visited,
        _0 = Visited,
    }
}
