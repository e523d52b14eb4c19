/*
 * Opens an async SQLite connection to the given path and stores DateTime values as ticks unless
 * told otherwise.
 */
using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    public partial class SQLiteAsyncConnectionExtensions : SQLiteAsyncConnection
    {
        public SQLiteAsyncConnectionExtensions(string databasePath,bool storeDateTimeAsTicks=true) : base(databasePath, storeDateTimeAsTicks)
        {

        }

    }
}
