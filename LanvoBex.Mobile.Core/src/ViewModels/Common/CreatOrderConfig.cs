/*
 * Carries the settings a new order is created from: customer id and name, distributor, company and
 * customer type, plus flags derived from the type. IsSubsidiaryCustomer holds only for
 * SubCustomer, while Online holds for both Online and SubCustomer, so every sub customer also
 * counts as online.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// 创建单据配置
    /// </summary>
    public class CreatOrderConfig
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long? CustomerId { get; set; }

        public string CustomerName{ get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public BusinessCustomerType CustomerType { get; set; }

        /// <summary>
        /// A fresh config has no customer and type Normal, so it reports neither a sub customer nor
        /// an online customer.
        /// </summary>
        public CreatOrderConfig()
        {
            CustomerId = null;
            CustomerType = BusinessCustomerType.Normal;
        }

        /// <summary>
        /// 是否为子客户  影响生成单据
        /// </summary>
        public bool IsSubsidiaryCustomerAllocated { get; set; }

        /// <summary>
        /// 是否为子客户  影响生成单据
        /// </summary>
        public bool IsSubsidiaryCustomer => CustomerType == BusinessCustomerType.SubCustomer;

        /// <summary>
        /// 选单的关联子客户
        /// </summary>
        public List<long> SubCustIds { get; set; }
        
        /// <summary>
        /// 是否为线上客户
        /// </summary>
        public bool Online => CustomerType == BusinessCustomerType.Online || CustomerType == BusinessCustomerType.SubCustomer;

    }
}
