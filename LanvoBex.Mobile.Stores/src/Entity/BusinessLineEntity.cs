using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 业务线寄存主数据表
    /// </summary>
    [Table("business_line")]
    public class BusinessLineEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 业务线代号
        /// </summary>
        public String Code { get; set; }

        /// <summary>
        /// 业务线名称
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 所属公司(司Id)
        /// </summary>
        public Int64 CompanyId { get; set; }

        /// <summary>
        /// 业务线归属标识(1/2)
        /// </summary>
        public Boolean? IsWelnoto { get; set; }

        /// <summary>
        /// 业务线主数据ID
        /// </summary>
        public Int64 MdpId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }
    }
}
