/*
 * Filters a paged list of activity photos for checking by status, check states, date range,
 * branch, region path, channel, customer type, customer name, sale theme, customer system and
 * product line.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    /// <summary>
    /// 活动照片查询条件
    /// </summary>
    public class PhotoListCheckQueryCondition
    {
        /// <summary>
        /// Not nullable: an unset Status holds the enum's zero value.
        /// </summary>
        public ActivityStatusEnum Status { get; set; }

        public int PageNum { get; set; }

        public int PageSize { get; set; }

        public bool IsCheck { get; set; }

        /// <summary>
        /// BeginDate and EndDate are not nullable, so an unset bound is DateTime.MinValue.
        /// </summary>
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public long? BranchId { get; set; }

        public List<ActivityCheckStatusEnum> CheckStatusList { get; set; }

        /// <summary>
        /// 市场ID或者
        /// </summary>
        public string RegionFullPath { get; set; }

        public long? CustChannelTypeId { get; set; }

        public long? CustTypeId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 活动主题
        /// </summary>
        public string SaleTheme { get; set; }

        public long? CustSystemId { get; set; }

        /// <summary>
        /// 产品线
        /// </summary>
        public long? ProdLineId { get; set; }
    }
}
