using LanvoBex.Mobile.Data.Shared.Customer;
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Request body for creating or updating a customer contact. A null Id is what tells create
    /// apart from update at the call site.
    /// </summary>
    public class CustomerContactCreateOrUpdateDto
    {
        public long? Id { get; set; }
        public long? CustId { get; set; }
        /// <summary>
        /// 主键id
        /// </summary>
        public long? AddrTypeId { get; set; }
        /// <summary>
        /// 地址类型:枚举定义:CustContactType
        /// </summary>
        public long? AddressType { get; set; }
        /// <summary>
        /// AddressType takes precedence over AddrTypeId. Either number is cast straight to
        /// CustContactType without a range check, so an unlisted number gives an unnamed enum
        /// value. When both are null, the result is None.
        /// </summary>
        public CustContactType ContactType => AddressType.HasValue ? (CustContactType)AddressType.Value : (AddrTypeId.HasValue ? (CustContactType)AddrTypeId.Value : CustContactType.None);
        /// <summary>
        /// 地址区域，可以为区的主键Id 或者是街道的主键Id。会基于FullRegionId执行自动识别
        /// </summary>
        public long? RegionId { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 客户联系人
        /// </summary>
        public string CustContactor { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string ContactTel { get; set; }

        /// <summary>
        /// 完整的国家的主键Id/省市区首级到区级的主键Id（逗号分隔)
        /// </summary>
        public string FullRegionId { get; set; }

        /// <summary>
        /// 完整的国家/省市区首级到区级的名称（逗号分隔)
        /// </summary>
        public string FullRegionName { get; set; }
        /// <summary>
        /// 客户联系人
        /// </summary>
        public string Contactor { get; set; }
        /// <summary>
        /// 客户联系电话
        /// </summary>
        public string Telephone { get; set; }
    }
}
