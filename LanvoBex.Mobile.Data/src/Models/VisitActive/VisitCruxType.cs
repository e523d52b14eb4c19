namespace LanvoBex.Mobile.Data.Models.VisitActive
{
    /// <summary>
    /// 拜访主要类型
    /// </summary>
    public enum VisitCruxType
    {
        /// <summary>
        /// 主要拜访
        /// </summary>
        IsCrux = 0,
        /// <summary>
        /// 次要拜访
        /// </summary>
        NotCrux = 1,
        /// <summary>
        /// 全部拜访
        /// </summary>
        All = 2,
        // Names the visit activity lists use.
        Yes = IsCrux,
        Crux = IsCrux,
        Hard = IsCrux,
        No = NotCrux,
        NoCrux = NotCrux,
        NonCrux = NotCrux,
        Soft = NotCrux
    }
}
