using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 拜访信息: the visit part of a KA customer's visit or action record, sent under the names
    /// VisitOrActionResult reads back.
    /// </summary>
    public class VisitInfoDto : VisitOrActionBase
    {
        /// <summary>
        /// 受访人姓名
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "RespondentName")]
        public string VisiterName { get; set; }

        /// <summary>
        /// 受访人职务
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "RespondentRole")]
        public string VisiterJobTitle { get; set; }

        /// <summary>
        /// 是否关键拜访
        /// </summary>
        public bool IsKeyman { get; set; }

        /// <summary>
        /// 拜访内容
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "VisitDescribe")]
        public string Content { get; set; }

        /// <summary>
        /// 客户信息渠道
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "InfoChannel")]
        public string CustomerInfoChannel { get; set; }

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "NextVisitTime")]
        public DateTime? NextVisitDate { get; set; }

        /// <summary>
        /// 预计合作时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "CooperationTime")]
        public DateTime? PreCooperationDate { get; set; }

        public override CustomerVisitType VisitType { get; set; } = CustomerVisitType.Visit;
    }
}
