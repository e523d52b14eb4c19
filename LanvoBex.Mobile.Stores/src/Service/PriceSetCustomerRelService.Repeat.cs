/*
 * Serves PriceSetCustomerRelEntity records keyed by long, taking all data operations from
 * BaseService over the given DbContextBase.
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
    public class PriceSetCustomerRelService : BaseService<long, PriceSetCustomerRelEntity>, IPriceSetCustomerRelService
    {
        public PriceSetCustomerRelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }

        /// <summary>
        /// The empty body leaves the entity unchanged whether isFull is true or false, so no
        /// default values are assigned.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, PriceSetCustomerRelEntity entity, bool isFull)
        {
        }
    }
}
