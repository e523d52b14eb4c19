using LanvoBex.Mobile.Data.Enums;


namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// 拜访活动反馈
    /// </summary>
    public class CKAVisitOrActiveReplyInfo
    {
        /// <summary>
        /// 拜访或者活动id
        /// </summary>
        public long VisitId { get; set; }
        /// <summary>
        /// 区分拜访或者活动的反馈
        /// </summary>
        public CustomerVisitType VisitType { get; set; }
        /// <summary>
        /// 父级回复id，直接回复时传0
        /// </summary>
        public long PId { get; set; }
        /// <summary>
        /// 接受人id
        /// </summary>
        public long ToUserId { get; set; }
        /// <summary>
        /// 回复内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead { get; set; }
    }
}
