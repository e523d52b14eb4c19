namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// Position relative to a fence; STATUS_DEFAULT is the value before any fence event has
    /// arrived.
    /// </summary>
    public enum GeoFenceStatus
    {
        /// <summary>
        /// 当前位置进入坐标范围
        /// </summary>
        STATUS_IN = 0,

        /// <summary>
        /// 当前位置离开坐标范围
        /// </summary>
        STATUS_OUT = 1,

        /// <summary>
        /// 当前位置保持在坐标范围内
        /// </summary>
        STATUS_STAYED = 2,

        /// <summary>
        /// 当前位置未知
        /// </summary>
        STATUS_LOCATION_FAILED = 3,

        /// <summary>
        /// 状态默认
        /// </summary>
        STATUS_DEFAULT = 4
    }
}
