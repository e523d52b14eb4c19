/*
 * Filters incoming customer relation records, dropping those whose ParentCustId is among the ids
 * from GetUnUploadCustIds. No other customer id on the record is checked.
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
    public class CustomerDalviTorCustomerRelService : BaseService<long, CustomerDalviTorCustomerRelEntity>, ICustomerDalviTorCustomerRelService
    {
        public CustomerDalviTorCustomerRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerDalviTorCustomerRelEntity> Before(SQLiteConnection connection, List<CustomerDalviTorCustomerRelEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // Converting the ids to long? lets Contains take ParentCustId directly.
            var custIds = connection.GetUnUploadCustIds().Select(r => new Nullable<long>(r)).ToList();
            // When no ids come back, the input list is returned as it is.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.ParentCustId)).ToList();
            }

            return items;
        }
    }
}
