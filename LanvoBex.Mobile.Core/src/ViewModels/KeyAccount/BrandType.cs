namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    /// <summary>
    /// Owner of a brand: our own brand, a competitor's, or other.
    /// </summary>
    public enum BrandType
    {
        /// <summary>
        /// 自有
        /// </summary>
        MyEnterprise = 0,

        /// <summary>
        /// 竞品
        /// </summary>
        Competitive = 1,

        /// <summary>
        /// 其它
        /// </summary>
        Other = 2,
    }
}
