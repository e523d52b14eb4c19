using LanvoBex.Mobile.Data.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// One display standard assigned to a standard outlet, as stored locally. StdCustId and
    /// SaleStandardId are indexed for lookups by outlet or by standard. Status uses the codes
    /// listed on that property.
    /// </summary>
    [Table("sale_standard")]
    public partial class SaleStandardEntity : BaseEntity<long>
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 标准门店终端Id
        /// </summary>
        [Indexed]
        public long StdCustId { get; set; }

        /// <summary>
        /// 标准门店终端编码
        /// </summary>
        public string StdCustCode { get; set; }

        /// <summary>
        /// 标准门店终端名称
        /// </summary>
        public string StdCustName { get; set; }

        /// <summary>
        /// 陈列标准Id
        /// </summary>
        [Indexed]
        public long SaleStandardId { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 陈列标准编码
        /// </summary>
        public string SaleStandardCode { get; set; }

        /// <summary>
        /// 陈列标准名称
        /// </summary>
        public string SaleStandardName { get; set; }

        /// <summary>
        /// 组织Id
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 渠道Id
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 陈列备选Id
        /// </summary>
        public long OptionId { get; set; }

        /// <summary>
        /// 状态(1新建2审核3作废)
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 审核人Id
        /// </summary>
        public long? AuditUserId { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? AuditTime { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 陈列标准备选名称
        /// </summary>
        public string OptionName { get; set; }

        /// <summary>
        /// 陈列标准备选编码
        /// </summary>
        public string OptionCode { get; set; }

        /// <summary>
        /// 最后一次检查时间
        /// </summary>
        public DateTime? LastCheckTime { get; set; }

        /// <summary>
        /// 陈列标准类别
        /// </summary>
        public SaleStandardType StandardType { get; set; }

        /// <summary>
        /// 陈列标准收集类别
        /// </summary>
        public SaleStandardCollectType CollectType { get; set; }
    }
}
