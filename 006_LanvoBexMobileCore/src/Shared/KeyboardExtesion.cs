namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// 键盘拓展
    /// </summary>
    public enum KeyboardExtesion
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 数字
        /// </summary>
        NumbericInteger = 1,
    }
}
