/*
 * Manages sale order detail rows. Before removes from an incoming list every detail whose BillId
 * belongs to a sale order with local changes, so those details are left as they are.
 * RemoveByBillIdAsync deletes all details of one bill. BillId serves as the union key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SaleOrderDetailService : BaseService<long, SaleOrderDetailEntity>, ISaleOrderDetailService
    {
        public SaleOrderDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<SaleOrderDetailEntity> Before(SQLiteConnection connection,
            List<SaleOrderDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // Any SaleOrderEntity whose State is not Unchanged counts here, and all such orders
            // are loaded into memory.
            var notUploadedOrders = connection.Table<SaleOrderEntity>().Where(t => t.State != EntityState.Unchanged)
                                              .ToList();
            if (notUploadedOrders.Count == 0)
            {
                // With no such orders, the incoming list is returned as is, not copied.
                return items;
            }

            var notUploadedIds = notUploadedOrders.Select(x => x.Id);
            // Example: with changed order ids {7} and items whose BillId is 7 and 8, only the item
            // with BillId 8 is returned.
            return items.Where(t => !notUploadedIds.Contains(t.BillId)).ToList();
        }

        /// <summary>
        /// 根据单据Id移除
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public async Task RemoveByBillIdAsync(long billId)
        {
            // Loads the matching entities first to collect their Ids, because DeleteAsync takes a
            // list of Ids. A bill with no details passes an empty list.
            var entities = await Repository.GetEntitiesAsync(query => { return query.Where(entity => entity.BillId == billId); });
            var ids = entities.Select(t => t.Id).ToList();
            await Repository.DeleteAsync(ids);
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new array naming BillId.
        /// </summary>
        protected override string[] UnionKeyPropertyNames => new[] { nameof(SaleOrderDetailEntity.BillId) };
    }
}
