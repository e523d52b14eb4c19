/*
 * Serves PriceSetEntity records keyed by long, taking all data operations from BaseService over
 * the given DbContextBase.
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
    public class PriceSetService : BaseService<long, PriceSetEntity>, IPriceSetService
    {
        public PriceSetService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }

        /// <summary>
        /// The empty body leaves the entity unchanged for either isFull value, so no defaults are
        /// set.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, PriceSetEntity entity, bool isFull)
        {
        }
    }
}
