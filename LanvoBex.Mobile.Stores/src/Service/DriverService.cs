/*
 * Exposes DriverEntity storage keyed by long and adds nothing to BaseService beyond passing the
 * DbContextBase to it.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// DriverService
    /// </summary>
    public partial class DriverService : BaseService<long, DriverEntity>
    {
        public DriverService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
