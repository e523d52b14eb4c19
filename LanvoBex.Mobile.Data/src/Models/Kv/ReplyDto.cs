using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 拜访/活动回复
    /// </summary>
    public class ReplyDto
    {
        public long DetailId { get; set; }
        public CustomerVisitType DetailType { get; set; }
        public long PId { get; set; }
        public long ReplyToUserId { get; set; }
        public string Content { get; set; }
    }
}
