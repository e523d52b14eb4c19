/*
 * Persists ProductLineEntity records, keyed by long, through the shared BaseService on a given
 * DbContextBase, with default-property filling switched off.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ProductLineService : BaseService<long, ProductLineEntity>, IProductLineService
    {
        public ProductLineService(DbContextBase dbContextBase) : base(dbContextBase) { }

        /// <summary>
        /// Empty override: the base default-filling never runs, so entities stay exactly as passed,
        /// whatever isFull says.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, ProductLineEntity entity, bool isFull)
        { 
        }

    }
}
