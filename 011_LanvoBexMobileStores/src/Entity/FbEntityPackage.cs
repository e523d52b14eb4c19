using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 一个F端客户及其全部明细实体
    /// </summary>
    public class FbEntityPackage
    {
        public long Id { get; set; }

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

        public long BranchId { get; set; }

        public bool IsDisable { get; set; }

        public long Set4LevelId { get; set; }
    }
}
