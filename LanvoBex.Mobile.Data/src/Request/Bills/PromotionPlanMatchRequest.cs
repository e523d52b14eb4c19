using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    /// <summary>
    /// Request to match promotion plans for one bill; its Equals and GetHashCode let equal requests
    /// be found as one key.
    /// </summary>
    public  class PromotionPlanMatchRequest
    {
        public long CustomerId { get; set; }

        public long BillId { get; set; }

        public long DistributorId { get; set; }

        public List<long> ProductIds { get; set; }

        /// <summary>
        /// Key built by joining the ids as text. Example: customer 12, bill 3, products 5 and 6,
        /// distributor 7 gives "1235_67". Null ProductIds adds nothing.
        /// </summary>
        private string Str => CustomerId.ToString() + BillId.ToString() + (ProductIds==null?"":string.Join<long>('_', new SortedSet<long>(ProductIds))) + DistributorId.ToString();

        /// <summary>
        /// Hash of the text key, so equal keys give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return Str.GetHashCode();
        }

        /// <summary>
        /// Equal when customer, bill and distributor match and either both product lists are null
        /// or empty, or each list holds every product of the other. Order and duplicates are
        /// ignored.
        /// </summary>
        public override bool Equals(object obj) => obj is PromotionPlanMatchRequest c
            && c.CustomerId == this.CustomerId
            && c.BillId == this.BillId
            && c.DistributorId == this.DistributorId
            && (!(c.ProductIds?.Count > 0 || this.ProductIds?.Count > 0) || (c.ProductIds?.TrueForAll(id => this.ProductIds?.Contains(id)??false) == true
                && this.ProductIds?.TrueForAll(id => c.ProductIds?.Contains(id)??false) == true));
    }
}
