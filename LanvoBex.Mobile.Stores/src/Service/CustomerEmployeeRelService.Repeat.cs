/*
 * Handles customer–employee relation records. Before drops rows whose CustId is among the ids from
 * GetUnUploadCustIds, and the class replaces two base hooks with empty behaviour.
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
    public class CustomerEmployeeRelService : BaseService<long, CustomerEmployeeRelEntity>, ICustomerEmployeeRelService
    {
        public CustomerEmployeeRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        /// <summary>
        /// The empty body means no default-property step runs for this entity.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, CustomerEmployeeRelEntity entity, bool isFull)
        {

        }

        /// <summary>
        /// Returns null in place of a validity predicate for these records.
        /// </summary>
        public override Func<CustomerEmployeeRelEntity, bool> ValidExpress()
        {
            return null;
        }

        public override List<CustomerEmployeeRelEntity> Before(SQLiteConnection connection, List<CustomerEmployeeRelEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            // An empty id set returns the input list unchanged.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }

            return items;
        }
    }
}
