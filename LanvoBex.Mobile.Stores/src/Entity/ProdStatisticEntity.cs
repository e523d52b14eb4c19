using LanvoBex.Mobile.Data.Models;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销量统计
    /// </summary>
    [Table("prod_statistic")]
    public partial class ProdStatisticEntity: BaseEntity<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 销售次数
        /// </summary>
        public int SedoCount { get; set; }

        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime StatisticDate { get; set; }
    }
}
