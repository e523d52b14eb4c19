namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// MoveToAnchor is 0, so an unset camera move means move to anchor.
    /// </summary>
    public enum CameraMoveType
    {
        /// <summary>
        /// 移动到锚点，锚点是中心点的偏移对应的坐标点
        /// </summary>
        MoveToAnchor,

        /// <summary>
        /// 移动到位置，位置是中心点，指中心点移动到对应的经纬度
        /// </summary>
        MoveToLocation,

        /// <summary>
        /// 不要移动
        /// </summary>
        NoMove,
    }
}
