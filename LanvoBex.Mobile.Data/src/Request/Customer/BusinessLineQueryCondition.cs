/*
 * Filter for business-line lookups. Nullable members stay unset unless assigned, IsValid starts
 * true, and DistributorContractId starts at -1 rather than zero.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class BusinessLineQueryCondition
    {
        public List<long> Ids { get; set; }

        public string Name { get; set; }
        public long? BranchId { get; set; }

        public long? BussLineId { get; set; }

        public string NameCode { get; set; }

        public bool? IsWelnoto { get; set; }
        public bool IsValid { get; set; } = true;

        public long DistributorContractId { get; set; } = -1;//默认-1
    }
}
