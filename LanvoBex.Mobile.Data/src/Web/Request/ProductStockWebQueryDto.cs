using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 产品库存查询dto
    /// </summary>
    public class ProductStockWebQueryDto
    {
        /// <summary>
        /// 经销商
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 公司
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 机构
        /// </summary>
        public long? BranchId { get; set; }

        /// <summary>
        /// 产品Ids
        /// </summary>
        public List<long> ProductIds { get; set; }

        /// <summary>
        /// 仓库id
        /// </summary>
        public long? WarehouseId { get; set; }
    }
}
