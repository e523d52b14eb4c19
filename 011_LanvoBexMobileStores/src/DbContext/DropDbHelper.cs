using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    public partial class DropDbHelper
    {
        /// <summary>
        /// Drops each table mapped on this new connection, then disposes it. The false flag matches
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
            }
        }
    }
}
