/*
 * Serves HistoryPriceEntity storage through BaseService, is exposed to callers as
 * IHistoryPriceService, and overrides the union key with BillId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// HistoryPriceService
    /// </summary>
    public partial class HistoryPriceService : BaseService<long, HistoryPriceEntity>, IHistoryPriceService
    {
        public HistoryPriceService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Initialized once, so every read returns the same array instance naming BillId.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(HistoryPriceEntity.BillId) };
    }
}
