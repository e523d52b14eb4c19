/*
 * Purchase-gift lookup by customer, distributor, company and product ids, plus the members
 * inherited from PageCondition.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Sedos.Promotion
{
    public class PurchaseGiftRequestDto : PageCondition
    {
        public long CustomerId { get; set; }
        public long DistributorId { get; set; }
        public long CompanyId { get; set; }
        public List<long> ProductIds { get; set; }
    }
}
