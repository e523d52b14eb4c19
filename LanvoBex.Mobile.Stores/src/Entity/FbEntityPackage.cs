using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 一个F端客户及其全部明细实体
    /// </summary>
    public class FbEntityPackage
    {
        private long _id;

        /// <summary>
        /// 客户Id；设置时同步到客户与客户详情
        /// </summary>
        public long Id
        {
            get => Customer?.Id ?? _id;
            set
            {
                _id = value;
                if (Customer != null) Customer.Id = value;
                if (CustomerDetail != null) CustomerDetail.Id = value;
            }
        }

        public CustomerEntity Customer { get; set; }

        public CustomerFbDetailEntity CustomerDetail { get; set; }

        public BranchEntity Branch { get; set; }

        public CustomerTypeEntity CustomerType { get; set; }

        public List<CustomerPhotoEntity> CustomerPhotos { get; set; }

        public List<CustomerDalviTorCustomerRelEntity> CustomerDalviTorCustomerRels { get; set; }

        public List<CustomerAddressEntity> CustomerAddresses { get; set; }

        public List<CustomerEmployeeRelEntity> CustomerEmployeeRels { get; set; }

        public List<CustomerConsumerEntity> CustomerConsumers { get; set; }

        public List<ZalnotixCustomerRelEntity> ZalnotixCustomerRels { get; set; }

        /// <summary>
        /// 客户所属户头
        /// </summary>
        public long BranchId => Customer?.BranchId ?? 0;

        /// <summary>
        /// 是否禁用；设置时同步客户与客户详情的 IsValid
        /// </summary>
        public bool IsDisable
        {
            get => Customer != null && !Customer.IsValid;
            set
            {
                if (Customer != null) Customer.IsValid = !value;
                if (CustomerDetail != null) CustomerDetail.IsValid = !value;
            }
        }

        /// <summary>
        /// 设置户头、经销商、经销商合同、公司四级Id
        /// </summary>
        public void Set4LevelId(long branchId, long distributorId, long distributorContractId, long companyId)
        {
            if (Customer != null)
            {
                Customer.BranchId = branchId;
                Customer.DistributorId = distributorId;
                Customer.DistributorContractId = distributorContractId;
                Customer.CompanyId = companyId;
            }
            if (CustomerDetail != null)
            {
                CustomerDetail.BranchId = branchId;
                CustomerDetail.DistributorId = distributorId;
                CustomerDetail.DistributorContractId = distributorContractId;
                CustomerDetail.CompanyId = companyId;
            }
        }
    }
}
