/*
 * Stores customer employee relation rows through the base service and overrides its hooks. No
 * default properties are set, null is returned in place of a validity predicate, and Before drops
 * incoming items whose CustId is in GetUnUploadCustIds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerEmployeeRelService : BaseService<long, CustomerEmployeeRelEntity>,
        ICustomerEmployeeRelService
    {
        public CustomerEmployeeRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Left empty, so no default properties are set for this entity type.
        /// </summary>
        public override void SetDefaultProperty(SQLite.SQLiteConnection connection, CustomerEmployeeRelEntity entity,
            bool isFull)
        {
        }

        public override System.Func<CustomerEmployeeRelEntity, bool> ValidExpress()
        {
            return null;
        }

        public override List<CustomerEmployeeRelEntity> Before(SQLite.SQLiteConnection connection, List<CustomerEmployeeRelEntity> items, bool isFull,
            CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            // Filters the same way as the other customer services in this folder: when the id list
            // is empty, the input list is returned as is.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            else return items;
        }
    }
}
