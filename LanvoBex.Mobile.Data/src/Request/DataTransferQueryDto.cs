using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request
{
    /// <summary>
    /// 客户数据转移查询
    /// </summary>
    public class DataTransferQueryDto
    {
        /// <summary>
        /// 机构Id
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> CustomerIds { get; set; }

        /// <summary>
        /// 地区路径
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// 上次拉取时间
        /// </summary>
        public DateTime? LastPullTime { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        public int? Size { get; set; }

        /// <summary>
        /// FB客户偏移量
        /// </summary>
        public long? FbCustomerOffsetId { get; set; }

        /// <summary>
        /// CP客户偏移量
        /// </summary>
        public long? CpCustomerOffsetId { get; set; }

        /// <summary>
        /// 标准客户偏移量
        /// </summary>
        public long? StandardOffsetId { get; set; }

        /// <summary>
        /// 强制刷新
        /// </summary>
        public bool ForceReload { get; set; } = true;
    }
}
