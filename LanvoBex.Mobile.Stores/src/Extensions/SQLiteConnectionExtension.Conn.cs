using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static partial class SQLiteConnectionExtension
    {
        /// <summary>
        /// 在当前库的连接上（持有连接锁、在一个事务内）同步执行一段操作
        /// </summary>
        public static void Conn(Action<SQLiteConnection> action)
        {
            var connection = StoreRoom.Default.DbContext.GetConnection();
            using (connection.Lock())
            {
                connection.RunInTransaction(() => action(connection));
            }
        }
    }
}
