using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Sedos.Batch
{
    public class ProductBatchRequestDto
    {
        /// <summary>
        /// 公司-店表id
        /// </summary>
        public long? CompanyId { get; set; }
        
        /// <summary>
        /// 经销商id
        /// </summary>
        public long? DistributorId { get; set; }
        
        /// <summary>
        /// 产品id
        /// </summary>
        public List<long> ProdIds { get; set; }
        
        /// <summary>
        /// 仓库id
        /// </summary>
        public List<long> WareHouseIds { get; set; }
    }
}
