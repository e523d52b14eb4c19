using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    /// <summary>
    /// 查询网销价随单变更记录
    /// </summary>
    public class CompanyProdSalePriceLogQueryCondition
    {

        /// <summary>
        /// 订单Ids
        /// </summary>
        public List<long> BillIds { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long? CustId { get; set; }

        /// <summary>
        /// 编辑页面时传入产品id
        /// </summary>
        public List<long> ProdIds { get; set; }


        /// <summary>
        /// 是否有效 , 列表传入 false
        /// </summary>
        public bool? IsValid { get; set; }


        /// <summary>
        /// A single bill id, sent alongside the BillIds list.
        /// </summary>
        public long? BillId { get; set; }

    }
}
