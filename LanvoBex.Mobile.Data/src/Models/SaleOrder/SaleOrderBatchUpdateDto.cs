/*
 * Carries one batch request over sale orders: a list of order ids, an action name, two optional
 * dates and a remark.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    public class SaleOrderBatchUpdateDto
    {
        public List<long> Ids { get; set; }

        public string Action { get; set; }

        public DateTime? ActionDate { get; set; }

        public DateTime? MaturityDate { get; set; }

        public string Remark { get; set; }
    }
}
