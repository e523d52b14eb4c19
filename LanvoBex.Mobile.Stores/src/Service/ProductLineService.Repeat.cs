/*
 * Serves ProductLineEntity records keyed by long, taking all data operations from BaseService over
 * the supplied DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Common.Helper;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Data.Services;
using LanvoBex.Mobile.Data.Service.Instance;
using SQLite;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProductLineService : BaseService<long, ProductLineEntity>, IProductLineService
    {
        public ProductLineService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }

        /// <summary>
        /// The empty body leaves the entity unchanged for both values of isFull, so no product-line
        /// defaults are filled in.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, ProductLineEntity entity, bool isFull)
        {
        }
    }
}
