namespace LanvoBex.Mobile.Stores
{
    /// <summary>
    /// 本地拜访查询的附加条件
    /// </summary>
    public enum OnlyMyVisitEnum
    {
        /// <summary>
        /// 未指定业务员时只查当前业务员的拜访
        /// </summary>
        OnlyMyVisit = 1
    }
}
