/*
 * Filters controlled customers by statuses, standard customer ids, an optional AmapOrgId and
 * region ids; RegionIds starts as an empty list, while the other lists start null.
 */
using System.Collections.Generic;



namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class MisControlCustomerInfoQueryCondition
    {
        public MisControlCustomerInfoQueryCondition()
        {
        }

        public List<long> Statuses { get; set; }

        public List<long> StdCustIds { get; set; }

        public long? AmapOrgId { get; set; }

        public List<long> RegionIds { get; set; } = new List<long>();
    }
}
