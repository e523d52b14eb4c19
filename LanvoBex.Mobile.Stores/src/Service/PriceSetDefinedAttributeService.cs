/*
 * Gives PriceSetDefinedAttributeEntity records, keyed by long, the BaseService behaviour
 * unchanged, built on the supplied DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class PriceSetDefinedAttributeService : BaseService<long, PriceSetDefinedAttributeEntity>
    {

        public PriceSetDefinedAttributeService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
   }
}
