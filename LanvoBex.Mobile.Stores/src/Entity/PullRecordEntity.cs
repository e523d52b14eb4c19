using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 拉取记录实体
    /// </summary>
    [Table("pull_record")]
    public partial class PullRecordEntity : BaseEntity<long>
    {
        /// <summary>
        /// Id
        /// </summary>
        [NotNull, AutoIncrement, PrimaryKey]
        public override long Id { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        [NotNull, MaxLength(20), Indexed]
        public string Module { get; set; }
        /// <summary>
        /// 最后数据拉取时间
        /// </summary>
        public DateTime? LastPullTime { get; set; }
    }
}
