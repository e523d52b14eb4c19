/*
 * Summarises one sale order in the price audit models: customer, bill date, status, approval state
 * and counts, profit and discount, an extension object and its detail lines.
 */
using LanvoBex.Mobile.Data.Models.SaleOrder;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.PriceAudit
{
    /// <summary>
    /// Inherits from BaseDto&lt;Int64&gt;, so members declared there are also part of this object.
    /// </summary>
    public class SaleOrderPriceAuditItemDto : BaseDto<Int64>
    {
        public String BillNo { get; set; }
        public Int64 CustId { get; set; }
        public String CustName { get; set; }
        public Int64? CustBussLineId { get; set; }
        public DateTime DoBillDate { get; set; }      
        public String StatusId { get; set; }
        public int? PriceApprovalStatus { get; set; }
        public String PriceApprovalContent { get; set; }
        public String ApprovalTypeName { get; set; }      
        public int PriceApprovalTotal { get; set; }
        public int PriceApprovalCount { get; set; }
        public Decimal? GrossProfit { get; set; }//毛利      
        public Decimal? TotalDiscount { get; set; }//折扣      


        public SaleOrderExtDto SaleOrderExt { get; set; }

        public string SaleTypeName { get; set; }

        /// <summary>
        /// Detail lines as SaleOrderPriceAuditDetailDto entries. The list is null until assigned,
        /// so check it before iterating.
        /// </summary>
        public List<SaleOrderPriceAuditDetailDto> SaleOrderDetls { get; set; }

    }
}
