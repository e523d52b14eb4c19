namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is Related, so an unset state reads as related.
    /// </summary>
    public enum HginSeasRelationState
    {
        /// <summary>
        /// 已关联
        /// </summary>
        Related = 0,
        /// <summary>
        /// 未关联
        /// </summary>
        UnRelate = 1,
        // Names the customer screens use.
        HasClient = Related,
        _0 = Related,
        NoRelationState = Related,
        HasRelationState = UnRelate,
    }
}
