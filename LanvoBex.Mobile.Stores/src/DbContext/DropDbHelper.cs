using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    public partial class DropDbHelper
    {
        /// <summary>
        /// Drops each table in the database, then disposes the connection. The false flag matches
        /// AppStoreContext.
        /// </summary>
        public static void DropDataBase(string dbPath)
        {
            using (SQLiteConnection connection = new SQLiteConnection(new SQLiteConnectionString(dbPath,false)))
            {
                foreach (var item in connection.TableMappings)
                {
                    connection.DropTable(item);
                }
                foreach (var name in connection.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'"))
                {
                    connection.Execute("DROP TABLE IF EXISTS \"" + name.Replace("\"", "\"\"") + "\"");
                }
            }
        }
    }
}
