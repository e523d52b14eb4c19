namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// 根据送货地址ID（ADDRESSID）获取AI智能录单客户信息
    /// </summary>
    public class AiOrderCustomerInfoResDto
    {
        /// <summary>
        /// 送货经销商ID
        /// </summary>
        public long DistributionId { get; set; }

        /// <summary>
        /// 分公司ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 总公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string CustomerAddress { get; set; }

        /// <summary>
        /// 送货地纬度
        /// </summary>
        public double CustomerLatitude { get; set; }

        /// <summary>
        /// 送货地经度
        /// </summary>
        public double CustomerLongitude { get; set; }

        /// <summary>
        /// 分公司名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 总公司名称
        /// </summary>
        public string CompanyName { get; set; }
    }
}
