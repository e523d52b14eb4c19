namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Grid button row kinds.
    /// </summary>
    public enum GridButtonItemType
    {
        /// <summary>
        /// 正常显示
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 添加按钮，需要置顶
        /// </summary>
        Add = 1,
    }
}
