namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// None = 0 is the default and means there is no activity type; the three real outcomes are 1
    /// to 3.
    /// </summary>
    public enum CpActiveStatus
    {
        /// <summary>
        /// 无活动类型
        /// </summary>
        None = 0,

        /// <summary>
        /// 已达成
        /// </summary>
        Reached = 1,

        /// <summary>
        /// 不执行
        /// </summary>
        NotExecute = 2,

        /// <summary>
        /// 未达成
        /// </summary>
        NotReached = 3
    }
}
