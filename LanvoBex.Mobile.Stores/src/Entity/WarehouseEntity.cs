using LanvoBex.Mobile.Data;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 仓库base
    /// </summary>
    [Table("warehouse")]
    public class WarehouseEntity : BaseEntity<long>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 类型编码
        /// </summary>
        public string TypeCode { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 存储类型
        /// </summary>
        public string StorageType { get; set; }

        /// <summary>
        /// 存储类型名称
        /// </summary>
        public string StorageTypeName { get; set; }

        /// <summary>
        /// 是否核对验收
        /// </summary>
        public bool? IsCheckAccept { get; set; }

        /// <summary>
        /// 是否核对验收名称
        /// </summary>
        public string IsCheckAcceptName { get; set; }

        /// <summary>
        /// 调拨车数
        /// </summary>
        public int? AllocateCars { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 面积
        /// </summary>
        public decimal? Area { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 区域Id
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long? DistributorContractId { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        public long PtyId { get; set; }
    }
}
