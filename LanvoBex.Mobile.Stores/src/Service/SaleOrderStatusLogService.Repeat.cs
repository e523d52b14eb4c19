/*
 * Implements ISaleOrderStatusLogService over the long-keyed base service for
 * SaleOrderStatusLogEntity, and overrides UnionKeyPropertyNames to return BillId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SaleOrderStatusLogService : BaseService<long, SaleOrderStatusLogEntity>, ISaleOrderStatusLogService
    {
        public SaleOrderStatusLogService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        protected override string[] UnionKeyPropertyNames => new[] { nameof(SaleOrderStatusLogEntity.BillId) };
    }
}
