/*
 * Distributor filter by companies, name or SAP codes, types, date and modify-time ranges,
 * management mode, contracts and region.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class DistributorQueryDto
    {
        public List<long> CompanyIds { get; set; }
        public string Name { get; set; }
        public string SapCode { get; set; }
        public List<string> SapCodes { get; set; }
        /// <summary>
        /// Types are plain integers, not an enum, unlike ManagementMode.
        /// </summary>
        public List<int> DistributorTypes { get; set; }
        public DateTime? BeginDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public bool? IsPoedi { get; set; }
        public string NameOrCode { get; set; }
        public ManagementModeEnum? ManagementMode { get; set; }
        public bool IgnoreDataPermission { get; set; }
        public DateTime? BeginModifyTime { get; set; }
        /// <summary>
        /// 限制大区的传参
        /// </summary>
        public List<long> DistributorContractIds { get; set; }
        /// <summary>
        /// Defaults to true; callers set it to false to turn it off.
        /// </summary>
        public bool IsIncludeForeignInfo { get; set; } = true;

        /// <summary>
        /// 排除合作经销商（通过org表）
        /// 其它查询条件将失效
        /// </summary>
        public bool IsCoopOrg { get; set; } = false;
        /// <summary>
        /// Separate from BeginModifyTime; both are nullable and can be set independently.
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 区Id
        /// </summary>
        public long? RegionId { get; set; }
    }
}
