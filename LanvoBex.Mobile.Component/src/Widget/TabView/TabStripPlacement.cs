namespace LanvoBex.Mobile.Component.Widget.TabView
{
    /// <summary>
    /// Available where to show the TabStrip
    /// </summary>
    public enum TabStripPlacement
    {
        /// <summary>
        /// Show TabStrip with TabViewItems at top.
        /// </summary>
        Top,

        /// <summary>
        /// Show TabStrip with TabViewItems at bottom.
        /// </summary>
        Bottom,
    }
}
