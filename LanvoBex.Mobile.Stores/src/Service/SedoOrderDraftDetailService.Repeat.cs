/*
 * Stores sale-order draft detail rows and adds no behaviour of its own beyond the base service.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface.SaleBill;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SedoOrderDraftDetailService : BaseService<long, SedoOrderDraftDetailEntity>, ISedoOrderDraftDetailService
    {
        public SedoOrderDraftDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
