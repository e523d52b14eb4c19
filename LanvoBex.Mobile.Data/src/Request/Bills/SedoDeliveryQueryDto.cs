/*
 * Filters delivery bills by their own ids and numbers, the linked Sedo bill id or ids, a nullable
 * bill-date range, status codes, and distributor, driver, carship and delivering employee ids.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class SedoDeliveryQueryDto
    {
        public List<long> Ids { get; set; }

        public string BillNo { get; set; }

        public string SedoBillNo { get; set; }

        /// <summary>
        /// A plain long that is 0 when unset, kept alongside the SedoBillIds list.
        /// </summary>
        public long SedoBillId { get; set; }

        public List<long> SedoBillIds { get; set; }

        public DateTime? BeginBillDate { get; set; }

        public DateTime? EndBillDate { get; set; }

        public List<int> BillStatuss { get; set; }

        public List<long> DistributorIds { get; set; }

        public List<long> DriverIds { get; set; }

        public List<long> CarshipIds { get; set; }

        public List<long> EmpDeliverIds { get; set; }
    }
}
