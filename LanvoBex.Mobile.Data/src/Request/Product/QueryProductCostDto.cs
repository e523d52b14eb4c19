using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class QueryProductCostDto
    {
        /// <summary>
        /// 公司表ID
        /// </summary>
        public long CompanyId { get; set; } 
        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 物料编码列表
        /// </summary>
        public List<long> ProdIds { get; set; }


    }
}
