/*
 * Department filter by ids, name, code, types and distributor or contract scope; IsValid and
 * IsLoadDistributor both default to true.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class DepartmentQueryDto
    {
        public List<long> Ids { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public List<string> Types { get; set; }
        public string NameOrCode { get; set; }

        public string Remark { get; set; }
        /// <summary>
        ///     经销商Id
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public List<long> DistributorIds { get; set; }

        /// <summary>
        /// 所经销经销商Id
        /// </summary>
        public long? DistributorContractId { get; set; }

        /// <summary>
        /// Nullable here, while DistributorContractQueryDto uses a plain long for CompanyId.
        /// </summary>
        public long? CompanyId { get; set; }

        public bool? IsValid { get; set; } = true;
        /// <summary>
        /// Plain bool defaulting to true, so it can only be switched off, never left unset.
        /// </summary>
        public bool IsLoadDistributor { get; set; } = true;
    }
}
