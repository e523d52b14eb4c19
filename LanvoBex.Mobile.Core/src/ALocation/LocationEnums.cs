namespace LanvoBex.Mobile.Core.ALocation
{
    /// <summary>
    /// HighAccuracy is 0, so an unset LocationOption.Mode means high accuracy.
    /// </summary>
    public enum LocationMode
    {
        HighAccuracy,
        Normal,
        LowPower,
    }

    /// <summary>
    /// 定位请求目的
    /// 1. 签到：签到场景需要高精度，并需要处理period on的问题,当location option的Interval有值时，则需要按驻店时间 period on传值
    /// 2. 走访订单: 有位置就行，所以，此时option.Interval为null
    /// 3. 走动任务：可能有时间，有距离要求
    /// </summary>
    public enum LocationPurpose
    {
        None,
        SignIn,
        Transport,
        Sport,
    }
}
