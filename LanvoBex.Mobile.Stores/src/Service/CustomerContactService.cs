/*
 * Stores customer contact rows through the base service. Before removes incoming items whose
 * CustId is in GetUnUploadCustIds, and returns the input list itself when that list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerContactService :
        BaseService<long, CustomerContactEntity>, ICustomerContactService
    {
        public CustomerContactService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerContactEntity> Before(SQLite.SQLiteConnection connection, List<CustomerContactEntity> items, bool isFull,
            CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                // Filtering builds a new list and leaves the caller's list unchanged.
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            else return items;
        }
    }
}
