using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 资源对象（文件/图片/个人信息）
    /// </summary>
    [Table("source")]
    public class ResourceEntity : BaseEntity<long>
    {
        /// <summary>
        /// SQLite assigns Id. RetryCount is indexed so pending resources can be picked by attempt
        /// count, and Path and Name are required.
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 资源链接
        /// </summary>
        [NotNull,Indexed]
        public string Path { get; set; }

        /// <summary>
        /// 资源名称
        /// </summary>
        [NotNull,Indexed]
        public string Name { get; set; }

        /// <summary>
        /// 资源类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 资源描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 资源来源（哪个业务产生）
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 重试次数
        /// </summary>
        [Indexed]
        public long RetryCount { get; set; }
    }
}
