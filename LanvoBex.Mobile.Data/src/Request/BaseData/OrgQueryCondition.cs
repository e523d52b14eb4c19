/*
 * Organisation filter by ids, code name or names, SAP code, type or types, parent and sale org,
 * with flags for data rules, the current user's org and auth-only; IsValid defaults to true.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class OrgQueryCondition
    {
        public List<long> Ids { get; set; }

        public string CodeName { get; set; }
        /// <summary>
        /// 多等于，优先取CodeName
        /// </summary>
        public List<string> Names { get; set; }

        public string SapCode { get; set; }

        public int? Type { get; set; }

        public List<int> Types { get; set; }

        public bool? IsValid { get; set; } = true;
        /// <summary>
        /// This and the other plain longs below are 0 when unset.
        /// </summary>
        public long CustMdpId { get; set; }

        public long ParentId { get; set; }
        /// <summary>
        /// saleorg用于检索orgtree上级节点id
        /// </summary>
        public long SaleOrgId { get; set; }

        public bool IsIgnoreDataRule { get; set; }

        public bool IsGetCurrentUserOrgId { get; set; }

        public bool OnlyAuth { get; set; }
    }
}
