using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.DbContext
{
   /// <summary>
   /// Helper that drops every table of the database at the given path.
   /// </summary>
   public  class DropDbHelper
    {
        /// <summary>
        /// 删除数据库，重新创建
        /// </summary>
        /// <param name="dbPath"></param>
        public static void DropDataBase(string dbPath)
        {
            // The connection is fresh, so TableMappings is empty; the tables are read from
            // sqlite_master.
            using (SQLiteConnection mDb = new SQLiteConnection(new SQLiteConnectionString(dbPath)))
            {
                IEnumerable<TableMapping> tables = mDb.TableMappings;
                foreach(var table in tables)
                {
                    mDb.DropTable(table);
                }
                foreach (var name in mDb.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'"))
                {
                    mDb.Execute("DROP TABLE IF EXISTS \"" + name.Replace("\"", "\"\"") + "\"");
                }
            }
                    
        }
    }
}
