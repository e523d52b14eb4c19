namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// Selects whether the calendar lays out single days or whole months.
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// 按日展示
        /// </summary>
        Date,

        /// <summary>
        /// 按月展示
        /// </summary>
        Month
    }
}
