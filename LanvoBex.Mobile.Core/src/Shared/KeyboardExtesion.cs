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
        /// <summary>
        /// 不使用键盘的自动扩展（如单词首字母大写）
        /// </summary>
        NoExtesion = 2,
    }
}
