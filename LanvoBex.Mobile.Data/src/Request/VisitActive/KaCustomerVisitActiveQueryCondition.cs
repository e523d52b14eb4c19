using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.VisitActive
{
    /// <summary>
    /// KA客户拜访动销查询条件
    /// </summary>
    public class KaCustomerVisitActiveQueryCondition 
    {
        #region KA动销需要
        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime? VisitTime { get; set; }

        /// <summary>
        /// 拜访日期区间-开始
        /// </summary>
        public DateTime? VisitTimeBegin { get; set; }

        /// <summary>
        /// 拜访日期区间-结束
        /// </summary>
        public DateTime? VisitTimeEnd { get; set; }

        /// <summary>
        /// 是否关键指标
        /// </summary>
        public bool? IsCrux { get; set; }

        /// <summary>
        /// 终端门店名称或者业代姓名
        /// </summary>
        public string CustNameOrEmpName { get; set; }

        /// <summary>
        /// 回复状态（1.待回复；2;已回复）
        /// </summary>
        public VisitReplyStatus? ReplyStatus { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;

        /// <summary>
        /// 是否潜客
        /// </summary>
        /// <remarks>
        ///  因为需要过滤掉潜客，这里默认为false
        /// </remarks>
        public bool IsPotential => false;

        /// <summary>
        /// 是否查询有图片和视频的
        /// </summary>
        public bool IsSelectPhoto { get; set; } = false;

        /// <summary>
        /// 是否按照待回复查询
        /// </summary>
        public bool IsSelectReply { get; set; } = false;
        #endregion

        #region B端动销需要
        /// <summary>
        /// 标识集合
        /// </summary>
        public List<long> Ids { get; set; }
        #endregion
    }
}
