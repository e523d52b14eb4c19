/*
 * Exposes CarShipEntity storage keyed by long and adds nothing to BaseService beyond passing the
 * DbContextBase to it.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// CarShipService
    /// </summary>
    public partial class CarShipService : BaseService<long, CarShipEntity>
    {
        public CarShipService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
