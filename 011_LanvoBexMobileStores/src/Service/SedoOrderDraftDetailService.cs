using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface.SaleBill;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service {
    /// <summary>
    /// Draft lines take no stock or sync overrides and use the base behaviour.
    /// </summary>
    public class SedoOrderDraftDetailService : BaseService<long, SedoOrderDraftDetailEntity>, ISedoOrderDraftDetailService {
        public SedoOrderDraftDetailService(DbContextBase dbContextBase) : base(dbContextBase) {}
    }
}
