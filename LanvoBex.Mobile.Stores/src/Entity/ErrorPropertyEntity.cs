using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 异常扩展属性
    /// </summary>
    [Table("error_property")]
    public partial class ErrorPropertyEntity : BaseEntity<long>
    {

        /// <summary>
        /// Caller must set Id before inserting; rows link to their error through ErrorId.
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 异常Id
        /// </summary>
        public long ErrorId { get; set; }
        /// <summary>
        /// 发生异常的程序集名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 发生异常程序集的值
        /// </summary>
        public string Value { get; set; }
    }
}
