/*
 * Activity list filter by org, contract, product line, date range, store flag, customer keyword,
 * optional location and check status; IsResetSelect defaults to true.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Activities
{
    public class ActivityListQueryDto
    {
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add ids without creating it
        /// first; DistributorContractIds works the same way.
        /// </summary>
        public List<long> OrgIds { get; set; } = new List<long>();

        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long ProdLineId { get; set; }

        public bool? IsToStore { get; set; }

        public List<long> DistributorContractIds { get; set; } = new List<long>();

        /// <summary>
        /// 客户关键字查询
        /// </summary>
        public string CustNameOrCode { get; set; }
        /// <summary>
        /// 位置信息修正经度
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// 位置信息修正纬度
        /// </summary>
        public decimal? Latitude { get; set; }

        public ActivityCheckStatusEnum? ActivityCheckStatus { get; set; }

        /// <summary>
        /// 是否排除 已经提交 状态外的其他状态
        /// </summary>
        public bool? IsResetSelect { get; set; } = true;
    }
}
