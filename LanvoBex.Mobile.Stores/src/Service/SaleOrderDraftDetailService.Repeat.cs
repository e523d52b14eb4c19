using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface.SaleBill;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Stores order draft detail rows locally.
    /// </summary>
    public class SaleOrderDraftDetailService : BaseService<long, SaleOrderDraftDetailEntity>, ISaleOrderDraftDetailService
    {
        public SaleOrderDraftDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

    }
}
