namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Starts at 1, so default(ActivityStatusEnum) is not a defined status.
    /// </summary>
    public enum ActivityStatusEnum
    {
        /// <summary>
        /// 未开始
        /// </summary>
        NotStart = 1,

        /// <summary>
        /// 进行中
        /// </summary>
        Underway = 2,

        /// <summary>
        /// 已结束
        /// </summary>
        End = 3,
        Ongoing = NotStart,
        Released = Underway,
        Executing = Underway,
        OverTime = End,
        PRegistered = 4,
        // Names the shop activity list uses.
        NotStarted = NotStart,
        Finished = End,
    }
}
