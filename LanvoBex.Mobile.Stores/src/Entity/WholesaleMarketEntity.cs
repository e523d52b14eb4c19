using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 批发市场
    /// </summary>
    [Table("wholesale_market")]
    public class WholesaleMarketEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 市场编码
        /// </summary>
        public String Code { get; set; }

        /// <summary>
        /// 市场类型
        /// </summary>
        public String MarketType { get; set; }

        /// <summary>
        /// 省Id
        /// </summary>
        public Int32 ProvinceId { get; set; }

        /// <summary>
        /// 市Id
        /// </summary>
        public Int32 CityId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }
    }
}
