/*
 * Binds the long-keyed base service to DriverEntity as a partial class whose constructor only
 * forwards the database context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class DriverService : BaseService<long, DriverEntity>
    {
        public DriverService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

    }
}
