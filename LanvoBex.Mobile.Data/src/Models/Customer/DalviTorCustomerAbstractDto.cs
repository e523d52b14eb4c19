namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// N类客户摘要信息
    /// </summary>
    public class DalviTorCustomerAbstractDto
    {
        /// <summary>
        /// 跟单人相关
        /// </summary>
        public string CustEmpNames { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string CustAddr { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 部门ID
        /// </summary>
        public long? CompBranchId { get; set; }
        /// <summary>
        /// 经销商id(核心传过来zero公司这个值就为空)
        /// </summary>
        public long? DistributorId { get; set; }
        /// <summary>
        /// 公司id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 是否调味品重点客户
        /// </summary>
        public bool? IsCondimentsKeyCustomer { get; set; }
    }
}
