using LanvoBex.Mobile.Data.Web.Res;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 产品更改价格体系请求Dto
    /// </summary>
    public class ChangePriceTypeReqDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 价格体系
        /// </summary>
        public List<ProductUnitPriceDto> PriceTypes { get; set; }
    }
}
