using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Stores order draft rows locally.
    /// </summary>
    public class SaleOrderDraftService : BaseService<long, SaleOrderDraftEntity>, ISaleOrderDraftService
    {
        public SaleOrderDraftService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

    }
}
