namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is Normal, so an unset rule reads as normal.
    /// </summary>
    public enum SedoBindRuleType
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 强制绑定
        /// </summary>
        ForceBind = 1,

        /// <summary>
        /// 匹配
        /// </summary>
        Matching = 2
    }
}
