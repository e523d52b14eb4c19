/*
 * Records, for each module name of up to 20 characters, the time of its last pull in the
 * pull_record table.
 */
using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 拉取时间记录
    /// </summary>
    [Table("pull_record")]
    public class PullRecordEntity : BaseEntity<long>
    {
        /// <summary>
        /// Overrides the inherited key with AutoIncrement, so the database assigns each new row its
        /// Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 模块
        /// </summary>
        [NotNull,MaxLength(20),Indexed]
        public string Module { get; set; }


        /// <summary>
        /// 最后一次拉取时间
        /// </summary>
        public DateTime? LastPullTime { get; set; }
    }
}
