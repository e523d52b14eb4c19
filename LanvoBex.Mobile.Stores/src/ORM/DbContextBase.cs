using SQLite;

namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 数据库上下文基类：异步连接，打开时由子类建表
    /// </summary>
    public abstract class DbContextBase : SQLiteAsyncConnection
    {
        protected DbContextBase(SQLiteConnectionString connectionString) : base(connectionString)
        {
            var connection = GetConnection();
            using (connection.Lock())
            {
                Initialization(connection);
            }
        }

        /// <summary>
        /// 创建或更新表结构
        /// </summary>
        protected abstract void Initialization(SQLiteConnection connection);
    }
}
