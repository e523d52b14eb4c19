using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web
{
    /// <summary>
    /// 产品选择器的参数实体
    /// </summary>
    public class ProductOptParam
    {
        /// <summary>
        /// 业务员选择的公司ID（用于控制商品的价格）
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 客户ID（用于过滤商品销售范围、控制商品价格）
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 益分销公司ID（用于过滤商品销售范围）
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 业务线ID（用于过滤商品销售范围、控制商品价格）
        /// </summary>
        public long? BusinessLineId { get; set; }

        /// <summary>
        /// 将指定的商品ID集合高亮显示在商品列表上面
        /// </summary>
        public List<long> ProdIds { get; set; }

        /// <summary>
        /// 渠道类型ID
        /// </summary>
        public long? ChannelTypeId { get; set; }

        /// <summary>
        /// 客户类型ID
        /// </summary>
        public long? CustTypeId { get; set; }

        /// <summary>
        /// 标准服务产品所选择的门店ID
        /// </summary>
        public long? StandardMarketId { get; set; }
    
        /// <summary>
        /// 标准服务产品所选择门店的区域信息
        /// </summary>
        public string RegionTypeId { get; set; }

        /// <summary>
        /// 业务员ID
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 业务员所有分公司ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 二维码/条形码值
        /// </summary>
        public string BarCode { get; set; }
    }
}
