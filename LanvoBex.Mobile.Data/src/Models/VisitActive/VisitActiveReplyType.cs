namespace LanvoBex.Mobile.Data.Models.VisitActive
{
    /// <summary>
    /// Zero is HasReply, so an unset filter reads as replied, and All is 2 here; VisitReplyStatus
    /// uses zero for All.
    /// </summary>
    public enum VisitActiveReplyType
    {
        /// <summary>
        /// 已回复
        /// </summary>
        HasReply = 0,

        /// <summary>
        /// 未回复
        /// </summary>
        NoReply = 1,

        /// <summary>
        /// 全部回复
        /// </summary>
        All = 2,
        // Names the visit activity lists use.
        Replied = HasReply,
        HasReplied = HasReply,
        Read = HasReply,
        NotReply = NoReply,
        HasNotReplied = NoReply,
        Unread = NoReply,
        // Names the customer screens use.
        ALREADY_REPLY = HasReply,
        WAITING_REPLY = NoReply,
        UnReplied = NoReply,
        AllReply = All,
    }
}
