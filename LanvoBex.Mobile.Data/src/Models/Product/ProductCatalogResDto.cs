/*
 * Describes one product category node, with its product ids and a Children list of the same type,
 * so nodes nest into a tree.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// 商品分类
    /// </summary>
    public class ProductCatalogResDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public List<long> ProductIds { get; set; }

        public List<ProductCatalogResDto> Children { get; set; }
    }
}
