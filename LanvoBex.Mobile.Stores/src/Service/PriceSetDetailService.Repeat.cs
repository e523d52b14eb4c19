/*
 * Serves PriceSetDetailEntity records keyed by long, taking every data operation from BaseService
 * over the supplied DbContextBase.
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
    public class PriceSetDetailService : BaseService<long, PriceSetDetailEntity>, IPriceSetDetailService
    {
        public PriceSetDetailService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }

        /// <summary>
        /// The empty body leaves each entity unchanged for either value of isFull, so no defaults
        /// are applied.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, PriceSetDetailEntity entity, bool isFull)
        {
        }
    }
}
