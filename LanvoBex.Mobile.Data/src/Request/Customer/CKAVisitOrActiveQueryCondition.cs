using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Filter for CKA visits and activities. IsValid defaults to true, while Id and CreateUserId
    /// default to 0 when unset.
    /// </summary>
    public class CKAVisitOrActiveQueryCondition
    {
        /// <summary>
        /// 访问活动是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;

        /// <summary>
        /// 访问活动主键
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 访问活动主键
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 客户id集合
        /// </summary>
        public List<long> CustIds { get; set; }
        
        /// <summary>
        /// 客户经理id集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 是否自动签退
        /// </summary>
        public bool IsAutoSignOut { get; set; }

        /// <summary>
        /// 创建者id
        /// </summary>
        public long CreateUserId { get; set; }
        
        /// <summary>
        /// 访问活动时间
        /// </summary>
        public DateTime? VisitDate { get; set; }
        /// <summary>
        /// 访问类型 1:拜访，2:活动
        /// </summary>
        public CustomerVisitType? VisitType { get; set; }
        /// <summary>
        /// 是否拉取包含拜访跟踪照片
        /// </summary>
        public bool IsSelectPhoto { get; set; }
        /// <summary>
        /// 访问状态 已读未读
        /// </summary>
        public VisitReplyStatus? ReplyStatus { get; set; }
        /// <summary>
        /// 查询条件 编码或者名称
        /// </summary>
        public string CodeName { get; set; }
        /// <summary>
        /// 是否拉取回复
        /// </summary>
        public bool? IsSelectReply { get; set; }
    }
}
