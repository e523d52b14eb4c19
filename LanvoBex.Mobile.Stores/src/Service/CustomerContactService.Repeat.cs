/*
 * Filters incoming contact records against the customer ids from GetUnUploadCustIds, keeping only
 * contacts whose CustId is not among them.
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
    public class CustomerContactService : BaseService<long, CustomerContactEntity>, ICustomerContactService
    {
        public CustomerContactService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerContactEntity> Before(SQLiteConnection connection, List<CustomerContactEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();

            // An empty id set skips the filter and returns the same list instance; otherwise a new
            // list is built.
            if (custIds.Count > 0)
            {
                // Where keeps the surviving items in their original order.
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }

            return items;
        }
    }
}
