using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// 批次对象
    /// </summary>
    public class ProductBatchResultDto
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 商品批次
        /// </summary>
        public List<ProductBatchDto> BatchItems { get; set; }
    }

    /// <summary>
    /// 批次信息
    /// </summary>
    public class ProductBatchDto
    {
        /// <summary>
        /// 库存量
        /// </summary>
        [JsonProperty("AvailableRealityQty")]
        public decimal StockQty { get; set; }

        /// <summary>
        /// 判断剩余量
        /// </summary>
        public decimal AvailableBaseUnitRealityQty { get; set; }

        /// <summary>
        /// 商品批次
        /// </summary>
        [JsonProperty("Batch")]
        public string BatchNo { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidityPeriod { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 货主编号
        /// </summary>
        public string ShipperCode { get; set; }
    }
}
