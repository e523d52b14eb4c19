using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 系统参数配置表
    /// </summary>
    [Table("sys_param")]
    public class SysParamEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 适配该配置的公司
        /// </summary>
        public Int64 CompanyId { get; set; }

        /// <summary>
        /// 适配该配置的经销商
        /// </summary>
        public Int64 DistributorId { get; set; }

        /// <summary>
        /// 该配置项的key
        /// </summary>
        public String KeyName { get; set; }

        /// <summary>
        /// 该配置项的值
        /// </summary>
        public String KeyValue { get; set; }
    }
}
