/*
 * Filters incoming consumer records, dropping any whose CustId is among the ids that
 * GetUnUploadCustIds returns for the same connection.
 */
using LanvoBex.Mobile.Data.Storage;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerConsumerService : BaseService<long, CustomerConsumerEntity>, ICustomerConsumerService
    {
        public CustomerConsumerService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerConsumerEntity> Before(SQLiteConnection connection, List<CustomerConsumerEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // The ids are converted to long? so that List.Contains can take the entity's CustId
            // directly.
            var custIds = connection.GetUnUploadCustIds().Select(id => new Nullable<long>(id)).ToList();
            // With no such ids, the original list instance is returned instead of a filtered copy.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            return items;
        }
    }
}
