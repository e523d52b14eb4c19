namespace LanvoBex.Mobile.Component.Amin.PopBox
{
    /// <summary>
    /// Side from which a pop-up box enters or leaves.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 上
        /// </summary>
        Top,
        /// <summary>
        /// 下
        /// </summary>
        Bottom
    }
}
