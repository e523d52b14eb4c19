/*
 * Stores customer consumer rows through the base service and overrides Before so that incoming
 * items whose customer id appears in GetUnUploadCustIds are dropped.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerConsumerService :
        BaseService<long, CustomerConsumerEntity>, ICustomerConsumerService
    {
        public CustomerConsumerService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerConsumerEntity> Before(SQLite.SQLiteConnection connection, List<CustomerConsumerEntity> items, bool isFull,
            CancellationToken cancellationToken = default)
        {
            // The ids are lifted to long? so Contains can compare them with the nullable CustId.
            // Items with a null CustId never match and are kept.
            var custIds = connection.GetUnUploadCustIds().Select(id => (long?)id).ToList();
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            else return items;
        }
    }
}
