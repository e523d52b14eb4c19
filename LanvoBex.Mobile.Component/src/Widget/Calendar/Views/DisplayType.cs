namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// 日历显示方式
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// 整月
        /// </summary>
        Calendar,

        /// <summary>
        /// 只显示一周
        /// </summary>
        Week
    }
}
