using LanvoBex.Mobile.Data;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 区域表
    /// </summary>
    [Table("region")]
    public class RegionEntity : BaseEntity<long>
    {
        /// <summary>
        /// 父级区域ID
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 级别1:省，2:市,3:区
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 全名
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 区域路径
        /// </summary>
        public string FullPath { get; set; }
    }
}
