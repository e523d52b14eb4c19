using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 调拨列表-仓库调拨负责人- 商品明细 Dto
    /// </summary>
    public class StockTransferStandardDetailDto : IStockTransferDetailDto
    {
        /// <summary>
        /// 详情Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 销售标准头Id
        /// </summary>
        public long StandardId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 单位类型
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 最小单位系数
        /// </summary>
        public decimal MinFactor { get; set; }
        /// <summary>
        /// 最小单位数量
        /// </summary>
        public int MinUnitQty { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 重量系数
        /// </summary>
        public decimal? WgtFactor { get; set; }

        /// <summary>
        /// 单位列表
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
