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
        All = 2
    }
}
