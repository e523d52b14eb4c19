/*
 * Queries sales info for one customer over two date pairs, DateFrom/DateTo and BeginDate/EndDate;
 * none is nullable, so an unset one is DateTime.MinValue.
 */
using System;

namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    public class SalesInfoQueryCondition
    {
        public long CustId { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
