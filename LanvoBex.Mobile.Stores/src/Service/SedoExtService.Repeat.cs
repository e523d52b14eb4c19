/*
 * Binds the long-keyed base service to SedoExtEntity; the constructor only forwards the database
 * context to the base.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SedoExtService : BaseService<long, SedoExtEntity>
    {
        public SedoExtService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

    }
}
