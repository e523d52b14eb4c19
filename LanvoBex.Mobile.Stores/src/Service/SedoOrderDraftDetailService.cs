/*
 * Adds no behaviour of its own to the base service for draft sedo detail rows keyed by long.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface.SaleBill;

namespace LanvoBex.Mobile.Stores.Service {
    public partial class SedoOrderDraftDetailService : BaseService<long, SedoOrderDraftDetailEntity>, ISedoOrderDraftDetailService {
        public SedoOrderDraftDetailService(DbContextBase dbContextBase) : base(dbContextBase) {}
    }
}
