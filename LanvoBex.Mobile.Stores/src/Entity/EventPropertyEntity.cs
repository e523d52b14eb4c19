using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 自定义事件属性
    /// </summary>
    [Table("event_property")]
    public partial class EventPropertyEntity : BaseEntity<long>
    {
        /// <summary>
        /// Caller must set Id before inserting; rows link to their event through EventId.
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 自定义事件Id
        /// </summary>
        public long EventId { get; set; }
        /// <summary>
        /// 属性名称
        /// 这个标识在上传时统一转换成 @id
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
    }
}
