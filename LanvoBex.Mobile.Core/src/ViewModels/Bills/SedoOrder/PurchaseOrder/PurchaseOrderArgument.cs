using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder
{
    /// <summary>
    /// Carries the picked product, unit, quantity and distributor into a purchase-order list query.
    /// </summary>
    public class PurchaseOrderArgument
    {
        private PurchaseOrderListQueryDto _queryParam;
        /// <summary>
        /// 源订单Id
        /// </summary>
        public long SelectOrderId { get; set; }

        public long ProdId { get; set; }

        public long UnitId { get; set; }

        public decimal Qty { get; set; }

        public long DistributorId { get; set; }

        public string ProductClientCode { get; set; }

        public string RuleCode { get; set; }

        public long? ChannelTypeId { get; set; }

        public BusinessLineEnum BusinessLine { get; set; }

        /// <summary>
        /// Purchase orders first in first out, the order's price locked, and the order an
        /// automatic match already picked, as the web product list asks for them.
        /// </summary>
        public bool IsFifo { get; set; }

        public bool IsForceLockPriceOrder { get; set; }

        public long AutoMatchId { get; set; }

        /// <summary>
        /// Built once on first read and cached, so setting ProdId, Qty or the other inputs
        /// afterwards does not change the returned query.
        /// </summary>
        public PurchaseOrderListQueryDto QueryParam => _queryParam ??= new PurchaseOrderListQueryDto
        {
            ProdId = ProdId,
            UnitId = UnitId,
            Qty = Qty,
            DistributorId = DistributorId,
            ProductClientCode = ProductClientCode,
            RuleCode = RuleCode,
            ChannelTypeId = ChannelTypeId,
            BusinessLineId = BusinessLine
        };
    }
}
