using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// KA客户拜访/行动列表查询条件
    /// </summary>
    public class VisitOrActionQueryDto
    {
        public long CustomerId { get; set; }
        public List<long> Ids { get; set; }
        public long? EmpId { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? VisitTimeBegin { get; set; }
        public DateTime? VisitTimeEnd { get; set; }
        public bool IsSelectPhoto { get; set; }
        public bool IsSelectReply { get; set; }
        public CustomerVisitType DetailType { get; set; }
        public VisitReplyStatus ReplyStatus { get; set; }
    }
}
