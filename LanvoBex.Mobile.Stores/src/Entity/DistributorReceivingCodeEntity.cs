using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 经销商收款码
    /// </summary>
    [Table("distributor_receiving_code")]
    public class DistributorReceivingCodeEntity : BaseEntity<long>
    {

        public long BranchId { get; set; }

        public string CollectionCodePath { get; set; }

        public string FullCollectionCodePath { get; set; }

        public string Branch { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Remark { get; set; }
    }
}
