using SQLite;
using System;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准售
    /// </summary>
    [Table("sale_standard")]
    public class SaleStandardEntity:BaseEntity<long>
    {
        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }
        /// <summary>
        /// 标准客户ID
        /// </summary>
        [Indexed]
        public long StdCustId { get; set; }

        /// <summary>
        /// 终端编码
        /// </summary>
        public string StdCustCode { get; set; }
        /// <summary>
        /// 终端名称
        /// </summary>
        public string StdCustName { get; set; }
        /// <summary>
        /// 标准售ID
        /// </summary>
        [Indexed]
        public long SaleStandardId { get; set; }
        /// <summary>
        /// 标准售名称
        /// </summary>
        public string SaleStandardName { get; set; }


        /// <summary>
        /// 标准售流水号
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// 标准售编码
        /// </summary>
        public string SaleStandardCode { get; set; }


        /// <summary>
        /// 组织ID
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 终端渠道分类ID
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 选项ID
        /// </summary>
        public long OptionId { get; set; }

        /// <summary>
        /// 状态:1-新建 2-审核 3-作废
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 状态文本
        /// </summary>
        [Ignore]
        public string StatusText
        {
            // Maps the stored integer Status to its display text. The [Ignore] attribute keeps
            // this property out of the table.
            get
            {
                // Status is stored as a plain int, not as the enum, so each case casts the enum
                // member to compare against it.
                switch (Status)
                {
                    case (int)SaleStandardStatusEnum.Create:
                        return "新建";
                    case (int)SaleStandardStatusEnum.Audit:
                        return "审核";
                    case (int)SaleStandardStatusEnum.Invalid:
                        return "作废";
                    // Any value outside the three known statuses, including 0 for a row that was
                    // never set, shows as empty text instead of throwing.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public long? AuditUserId { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? AuditTime { get; set; }


        /// <summary>
        /// 组织名
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 终端渠道分类名
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 选项名
        /// </summary>
        public string OptionName { get; set; }

        /// <summary>
        /// 选项编码
        /// </summary>
        public string OptionCode { get; set; }

        /// <summary>
        /// 上次检查时间
        /// </summary>
        public DateTime? LastCheckTime { get; set; }
    }
}
