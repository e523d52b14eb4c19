using LanvoBex.Mobile.Data;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 经销商表
    /// </summary>
    [Table("distributor")]
    public class DistributorEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Sap编码
        /// </summary>
        public string SapCode { get; set; }

        /// <summary>
        /// 主数据Id
        /// </summary>
        public long MdpId { get; set; }

        /// <summary>
        /// 冗余经销商系统类型(oms/非oms)
        /// (主数据来源 客户系统)
        /// 数据冗余至此提供给自助订货端进行判断
        /// </summary>
        public bool IsOms { get; set; }

        /// <summary>
        /// (主数据来源 客户系统)
        /// 数据冗余至此提供给自助订货端进行判断
        /// 运用客户系统类型进行判断
        /// </summary>
        public bool IsTob { get; set; }

        /// <summary>
        /// 是否有进销存(batched/no)
        /// </summary>
        public bool IsBatch { get; set; }
    }
}
