using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.VisitActive
{
    /// <summary>
    /// 下属终端门店拜访活动查询条件
    /// </summary>
    public class SubsidiaryCustomerVisitActiveQueryCondition
    {
        /// <summary>
        /// 拜访记录的标识集合
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 拜访记录的标识
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户标识集合
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 拜访人集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 是否自动签退
        /// </summary>
        public bool IsAutoSignOut { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 拜访方式
        /// </summary>
        public CustomerVisitType? VisitType { get; set; }

        /// <summary>
        /// 是否查询有图片和视频的
        /// </summary>
        public bool IsSelectPhoto { get; set; }

        /// <summary>
        /// 回复状态
        /// </summary>
        public VisitReplyStatus? ReplyStatus { get; set; }

        /// <summary>
        /// 完整编码或者名称
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// 是否按照待回复查询
        /// </summary>
        public bool? IsSelectReply { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }

}
