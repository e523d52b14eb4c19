/*
 * Pairs a customer ID with a visit time.
 */
using System;

namespace LanvoBex.Mobile.Stores.Dto
{
    public class CustomerSignTime
    {
        public long CustId { get; set; }

        public DateTime VisitTime { get; set; }
    }
}
