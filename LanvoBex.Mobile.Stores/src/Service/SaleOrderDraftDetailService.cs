/*
 * Serves SaleOrderDraftDetailEntity storage through BaseService and exposes it as
 * ISaleOrderDraftDetailService, with no members of its own.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface.SaleBill;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SaleOrderDraftDetailService : BaseService<long, SaleOrderDraftDetailEntity>,
        ISaleOrderDraftDetailService
    {
        public SaleOrderDraftDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
