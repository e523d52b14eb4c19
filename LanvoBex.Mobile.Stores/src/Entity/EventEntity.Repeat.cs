using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 自定义事件
    /// </summary>
    [Table("event")]
    public class EventEntity : BaseEntity<long>
    {
        /// <summary>
        /// Caller must set Id before inserting; EventPropertyEntity.EventId points to it.
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }
        /// <summary>
        /// 这个标识在上传时统一转换成 @id
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }
    }
}
