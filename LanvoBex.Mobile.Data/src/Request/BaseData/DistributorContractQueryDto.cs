/*
 * Distributor contract filter by name, SAP codes, company, org ids, validity, SAP conversion and
 * management mode, with a flag to ignore data permissions.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class DistributorContractQueryDto
    {
        public string Name { get; set; }
        public string SapCode { get; set; }
        public List<string> SapCodes { get; set; }
        /// <summary>
        /// Plain long, 0 when unset; CompanyIds further down carries several companies.
        /// </summary>
        public long CompanyId { get; set; }
        public long OrgId { get; set; }
        public List<long> ManageOrgIds { get; set; }
        public bool? IsValid { get; set; }
        public List<long> Ids { get; set; }
        public bool? IsCovertFromSap { get; set; }
        public List<long> OrgIds { get; set; }
        public ManagementModeEnum? ManagementMode { get; set; }
        public bool IgnoreDataPermission { get; set; }

        /// <summary>
        /// 公司Ids
        /// </summary>
        public List<long> CompanyIds { get; set; }
    }
}
