using System;

namespace LanvoBex.Mobile.Stores.Entity.BaseData
{
    /// <summary>
    /// 主数据客户类型和批发市场的关系实体类
    /// </summary>
    [SQLite.Table(TableName)]
    public class CustomerTypeWholesaleMarketRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主数据客户类型和批发市场的表名
        /// </summary>
        internal const string TableName = "mdg_custtype_wholesale_market_rel";

        /// <summary>
        /// 客户类型编码
        /// </summary>
        [SQLite.Indexed("idx_mdg_custtype_wholesale_market_rel_custtypecode", 1)]
        public string CustomerTypeCode { get; set; }

        /// <summary>
        /// 批发市场编码
        /// </summary>
        public string WholesaleMarketCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 记录最近一次同步时间
        /// </summary>
        public DateTime SyncTime { get; set; }
    }
}
