using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    /// <summary>
    /// 商品 SKU 项
    /// </summary>
    /// <remarks>
    /// 名词解释
    ///     Product: 商品
    ///     Sku: 库存单位
    ///     
    ///     SKUID：Stock Keeping Unit的缩写表示库存量的基本计量单位可以是以件、盒等为单位也可是以托盘等为单位 SKU是物理上不可分割的最小存货单元在使用时 要根据不同业态不同管理模式来处理
    /// 
    /// .e.g. <see cref="LanvoBex.Mobile.Data.Entity.ProductSku"/>
    /// {
    ///     "ShopProductId": 320076, //商品编码
    ///     "ShopProductUnitId": 347534, //商品规格编码
    ///     "UnitName": "包", //商品规格单位
    ///     "UnitType": 1, //单位类型(1基础单位2销售单位3售卖单位)
    ///     "IsValid": true,//是否有效(有效的才返回，基本不会有false)
    ///     "MinUnitQty": 360.000000, //标准换算系数
    ///     "SalePrice": 0.55,//销售单价
    /// }
    /// </remarks>
    public class ProductSkuItemDto
    {
        /// <remarks>
        /// SQLite 端商品规格 ID 
        /// message: SQL Server 端的 ShopProductUnit 的映射类的 Id 等效后面说到的 Sku Id
        /// </remarks>
        [JsonProperty("ShopProductUnitId")]
        public long Id { get; set; }

        /// <summary>
        /// Unit label, such as 包 in the example above.
        /// </summary>
        public string UnitName { get; set; }

        public ProductUnitType UnitType { get; set; }

        /// <summary>
        /// Number of minimum units in one of this unit; for example a factor of 360 means one pack
        /// holds 360 minimum units.
        /// </summary>
        public decimal UnitFactor { get; set; }

        /// <summary>
        /// The documented payload's key for UnitFactor (see the example above); read only.
        /// </summary>
        [JsonProperty("MinUnitQty")]
        private decimal MinUnitQty { set => UnitFactor = value; }

        /// <summary>
        /// SQL Server 端：Price 属性
        /// </summary>
        [JsonProperty("SalePrice")]
        public decimal Price { get; set; }

        #region 特价附属属性

        /// <summary>
        /// 订单选择的数量
        /// </summary>
        [JsonProperty("InCartCount")]
        public decimal? Quantity { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal? OriginalPrice { get; set; }
        /// <summary>
        /// 总限购次数
        /// </summary>
        public decimal? PromotionTotalCount { get; set; }
        /// <summary>
        /// 用户已买的次数
        /// </summary>
        public decimal? UserLimitCount { get; set; }
        /// <summary>
        /// 特价商品剩余限购
        /// </summary>
        public decimal? PromotionRemainingCount { get; set; }
        #endregion
    }
}
