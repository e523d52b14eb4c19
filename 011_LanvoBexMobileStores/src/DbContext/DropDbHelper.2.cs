using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.DbContext
{
   /// <summary>
   /// Helper that drops every table mapped on a new connection to the given path.
   /// </summary>
   public  class DropDbHelper
    {
        /// <summary>
        /// 删除数据库，重新创建
        /// </summary>
        /// <param name="dbPath"></param>
        public static void DropDataBase(string dbPath)
        {
            // The connection is fresh, so TableMappings holds only tables mapped on it; none are
            // mapped here, so nothing is dropped unless mappings are added first.
            using (SQLiteConnection mDb = new SQLiteConnection(new SQLiteConnectionString(dbPath)))
            {
                IEnumerable<TableMapping> tables = mDb.TableMappings;
                foreach(var table in tables)
                {
                    mDb.DropTable(table);
                }
            }
                    
        }
    }
}
