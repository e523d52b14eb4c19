using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// 客户价格体系web响应
    /// </summary>
    public class ProductPriceTypesWebResDto
    {
        /// <summary>
        /// 产品id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 单位价格
        /// </summary>
        public List<ProductUnitPriceDto> UnitPrices { get; set; }
    }
}
