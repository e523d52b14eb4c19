/*
 * Data service for ZalnotixCustomerRelEntity rows that, before a batch of incoming rows is
 * processed, removes those tied to customers the connection reports as not yet uploaded.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ZalnotixCustomerRelService : BaseService<long, ZalnotixCustomerRelEntity>, IZalnotixCustomerRelService
    {
        public ZalnotixCustomerRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<ZalnotixCustomerRelEntity> Before(SQLiteConnection connection, List<ZalnotixCustomerRelEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds().Select(r => (long?)r).ToList();
            // When no customer is pending upload, the items pass through unchanged; otherwise any
            // item whose CustomerId is in that list is dropped.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustomerId)).ToList();
            }
            return items;
        }
    }
}
