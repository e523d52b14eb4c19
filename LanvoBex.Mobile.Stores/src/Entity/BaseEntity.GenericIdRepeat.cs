namespace LanvoBex.Mobile.Stores.Entity
{
    using SQLite;
    /// <summary>
    /// 本地存储基类
    /// </summary>
    public abstract class BaseEntity<T>
    {
        /// <summary>
        /// 主键，自增
        /// </summary>
        [AutoIncrement]
        [Unique]
        [PrimaryKey]
        public virtual T Id { get; set; }
    }
}
