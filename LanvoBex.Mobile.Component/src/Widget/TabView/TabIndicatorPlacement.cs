namespace LanvoBex.Mobile.Component.Widget.TabView
{
    /// <summary>
    /// Where the tab indicator is displayed.
    /// </summary>
    public enum TabIndicatorPlacement
    {
        /// <summary>
        /// Display indicator at the top of a tab item (view).
        /// </summary>
        Top,

        /// <summary>
        /// Display indicator at the center (vertically) of a tab item (view).
        /// </summary>
        Center,

        /// <summary>
        /// Display indicator at the bottom of a tab item (view).
        /// </summary>
        Bottom
    }
}
