using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 产品绑定规则查询
    /// </summary>
    public class ProductBindRulesWebQueryDto
    {
        /// <summary>
        /// 需要查询的产品Id
        /// </summary>
        public List<long> ProductIds { get; set; }
    }
}
