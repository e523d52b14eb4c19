using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 资源文件实体
    /// </summary>
    [Table("source")]
    public partial class ResourceEntity : BaseEntity<long>
    {
        /// <summary>
        /// Id
        /// </summary>
        [NotNull, AutoIncrement, PrimaryKey]
        public override long Id { get; set; }
        /// <summary>
        /// 资源文件存放路径
        /// </summary>
        [NotNull, Indexed]
        public string Path { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        [NotNull, Indexed]
        public string Name { get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// 文件来源：Web,Url,UploadLog(WebApi)
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// 上传重试次数
        /// </summary>
        [Indexed]
        public long RetryCount { get; set; }
    }
}
