using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户地址
    /// </summary>
    [Table("customer_address")]
    public class CustomerAddressEntity : BaseEntity<long>
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 地址类型Id
        /// </summary>
        public int AddressType { get; set; }
        /// <summary>
        /// 客户详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 区域Id(如果 CustomerAddressType 是 Delivery  那么对应 t_region 中的id)
        /// </summary>
        public long RegionId { get; set; }
        /// <summary>
        /// 完整省市区地址编码
        /// </summary>
        public string FullRegionId { get; set; }
    }
}
