/*
 * Adds nothing to SQLiteAsyncConnection; the constructor forwards the path and ticks flag, which
 * defaults to true.
 */
using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    public class SQLiteAsyncConnectionExtensions : SQLiteAsyncConnection
    {
        public SQLiteAsyncConnectionExtensions(string databasePath, bool storeDateTimeAsTicks = true) : base(databasePath, storeDateTimeAsTicks)
        {
        }
    }
}
