namespace LanvoBex.Mobile.Core.Views.Achievement
{
    /// <summary>
    /// Action of a button on the achievement view.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// 筛选
        /// </summary>
        Filter = 0,

        /// <summary>
        /// 挑选
        /// </summary>
        Pick = 1,
    }
}
