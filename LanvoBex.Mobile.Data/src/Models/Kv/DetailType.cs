namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// All = 0 and Visit = 1; Action takes 2 implicitly.
    /// </summary>
    public enum DetailType
    {
        /// <summary>
        /// Zero is All, so an unset filter shows all.
        /// </summary>
        All=0,
        /// <summary>
        /// 拜访
        /// </summary>
        Visit = 1,

        /// <summary>
        /// 活动
        /// </summary>
        Action
    }
}
