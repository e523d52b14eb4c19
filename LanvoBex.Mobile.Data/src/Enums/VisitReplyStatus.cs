namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 回复状态
    /// </summary>
    public enum VisitReplyStatus
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,

        /// <summary>
        /// 已回复
        /// </summary>
        Replyed = 1,

        /// <summary>
        /// 待回复
        /// </summary>
        UnReply = 2,

        Default = 3,

        HadReply = 4,

        NoReply = 5,
        // Names the Core code uses.
        Replied = Replyed,
        Read = Replyed,
        NotReply = UnReply,
        NotReplied = UnReply,
        Unread = UnReply,
        // The KA visit list filter's default.
        待回复 = Default,
        // Names the customer screens use.
        ALL = All,
        AllReply = All,
        REPLIED = Replyed,
        UNREPLY = UnReply,
        UnReplied = UnReply,
    }
}
