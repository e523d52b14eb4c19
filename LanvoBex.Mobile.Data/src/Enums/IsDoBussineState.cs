namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 是否营业了状态
    /// </summary>
    public enum IsDoBussineState
    {
        /// <summary>
        /// 营业中
        /// </summary>
        Open = 0,
        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 1,
        // Names the customer screens use.
        HasDo = Open,
        _0 = Open,
        NoBussinessState = Open,
        IsBussinessState = Closed,
    }
}
