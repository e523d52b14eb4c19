namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户账户表头信息
    /// </summary>
    public class CustomerAccountHeaderDto
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 供经销商合同分销Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 供经销商分销
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
    }
}
