using LanvoBex.Mobile.Data;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 省市区缓存表
    /// </summary>
    [Table("region_cache")]
    public class RegionCacheEntity : BaseEntity<long>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 全名
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 完整路径
        /// </summary>
        public string FullPath { get; set; }

        /// <summary>
        /// 父级区域ID
        /// </summary>
        public long ParentId { get; set; }
    }
}
