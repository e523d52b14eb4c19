using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 产品价格体系查询dto
    /// </summary>
    public class ProductPriceTypesWebQueryDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 单位列表
        /// </summary>
        public List<ProductPriceUnitWebQueryDto> Units { get; set; }
    }
}
