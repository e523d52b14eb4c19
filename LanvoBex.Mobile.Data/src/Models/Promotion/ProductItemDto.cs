using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    /// <summary>
    /// 特价商品项
    /// </summary>
    /// <remarks>
    /// 名词解释
    ///     Product: 商品
    ///     Sku: 库存单位
    ///  <see cref="ProductSkuItemDto"/>
    /// </remarks>
    public class ProductItemDto : ProductBaseDto
    {
        /// <remarks>
        /// SQLite 端商品 ID
        /// </remarks>
        [JsonProperty("ShopProductId")]
        public override long Id { get; set; }

        /// <summary>
        /// The server sends the name as ProdName; the JSON key must match.
        /// </summary>
        [JsonProperty("ProdName")]
        public string Name { get; set; }

        /// <summary>
        /// External material code, shown beside the local product id.
        /// </summary>
        public string SapCode { get; set; }

        /// <summary>
        /// 是否 Welnoto 商品
        /// </summary>
        public bool IsWelnoto { get; set; }

        /// <summary>
        /// 是否称重商品
        /// </summary>
        public bool IsWeight { get; set; }

        /// <summary>
        /// 商品总库存
        /// <remarks>approximate value.</remarks>
        /// </summary>
        [JsonProperty("StockSumQty")]
        public override decimal TotalStock { get; set; }

        /// <summary>
        /// 上次下单数量
        /// </summary>
        public decimal? SalesQty { get; set; }

        /// <summary>
        /// 新产品
        /// </summary>
        public bool IsNewProduct { get; set; }

        /// <summary>
        /// - SQLite 端: <see cref="Entity.ProductSku"/>
        /// - SQL Server 端：<see cref="Calrivan.SFA.Store.Entity.Product.ShopProductUnit"/>
        /// </summary>
        public override List<ProductSkuItemDto> UnitPrices { get; set; }
    }
}
