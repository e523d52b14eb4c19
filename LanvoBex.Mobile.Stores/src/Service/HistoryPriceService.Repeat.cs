/*
 * Implements IHistoryPriceService by inheriting the long-keyed base service for
 * HistoryPriceEntity, and overrides UnionKeyPropertyNames to return BillId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class HistoryPriceService : BaseService<long, HistoryPriceEntity> , IHistoryPriceService
    {
        public HistoryPriceService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        protected override string[] UnionKeyPropertyNames => new[] {nameof(HistoryPriceEntity.BillId)};
    }
}
