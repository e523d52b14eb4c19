/*
 * Serves SaleOrderDraftEntity storage through BaseService and exposes it as
 * ISaleOrderDraftService, with no members of its own.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SaleOrderDraftService : BaseService<long, SaleOrderDraftEntity>, ISaleOrderDraftService
    {
        public SaleOrderDraftService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
