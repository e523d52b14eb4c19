namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Request for purchase-order matches for one product in one warehouse. The smart-unit fields
    /// are nullable and are left null when no smart unit was chosen.
    /// </summary>
    public class PurchaseOrderClientReqDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// Flag sent as is to the server.
        /// </summary>
        public bool IsWelnoto { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 选中的智能档单位
        /// </summary>
        public long? SmartUnitId { get; set; }

        /// <summary>
        /// 选中的智能档单位数量
        /// </summary>
        public decimal? SmartUnitQty { get; set; }

        /// <summary>
        /// 附属码Id
        /// </summary>
        public long? AdditionalId { get; set; }

        /// <summary>
        /// 档订货数量
        /// </summary>
        public decimal TotaMinlQty { get; set; }

        /// <summary>
        /// 绑定组
        /// </summary>
        public string BindRuleCode { get; set; }
    }
}
