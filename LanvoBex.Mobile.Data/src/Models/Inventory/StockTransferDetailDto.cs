using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 调拨单明细（一行一个产品单位）
    /// </summary>
    public class StockTransferDetailDto : IStockTransferDetailDto
    {
        public long Id { get; set; }

        public long ProdId { get; set; }

        public string ProdCode { get; set; }

        public string ProdName { get; set; }

        public string ProdMinBarCode { get; set; }

        public long UnitId { get; set; }

        public string UnitName { get; set; }

        public UnitTypeEnum UnitType { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// 最小单位换算系数
        /// </summary>
        public decimal MinFactor { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public int MinUnitQty { get; set; }

        public decimal Weight { get; set; }

        public decimal? WgtFactor { get; set; }

        public List<ProductUnitItemDto> Units { get; set; }

        public string Remark { get; set; }
    }
}
