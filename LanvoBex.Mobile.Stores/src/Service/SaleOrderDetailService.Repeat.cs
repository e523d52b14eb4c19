/*
 * Stores sale order detail rows through the long-keyed base service, with BillId as the union key
 * property. Before drops incoming details that belong to a local order not yet Unchanged.
 * RemoveByBillIdAsync first queries the ids of a bill's details and then deletes them.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SaleOrderDetailService : BaseService<long, SaleOrderDetailEntity>, ISaleOrderDetailService
    {
        public SaleOrderDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        public override List<SaleOrderDetailEntity> Before(SQLiteConnection connection, List<SaleOrderDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var notUploaded = connection.Table<SaleOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();
            // When no local order is pending, the batch is returned untouched; the base Before is
            // not called in either branch.
            if (notUploaded.Count == 0)
            {
                return items;
            }
            var notUploadedIds = notUploaded.Select(x => x.Id);
            // Example: pending orders 5 and 9 and incoming details with BillId 5, 7 and 9 leave
            // only the BillId 7 detail.
            return items.Where(t => !notUploadedIds.Contains(t.BillId)).ToList();
        }
        public async Task RemoveByBillIdAsync(long billId)
        {
            var result = (await Repository.GetEntitiesAsync(query => query.Where(entity => entity.BillId == billId))).Select(t => t.Id).ToList();
            await Repository.DeleteAsync(result);
        }

        protected override string[] UnionKeyPropertyNames => new[] { nameof(SaleOrderDetailEntity.BillId) };
    }
}
