/*
 * Serves customer address rows from the local store through the base repository. Two queries read
 * addresses by customer, and the Before override drops incoming items that belong to customers
 * returned by GetUnUploadCustIds.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerAddressService : BaseService<long, CustomerAddressEntity>, ICustomerAddressService
    {
        public CustomerAddressService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Returns every address whose CustId equals customerId, with no validity or type filter.
        /// </summary>
        public async Task<List<CustomerAddressEntity>> GetByCustomerIdAsync(long customerId)
        {
            return await this.Repository.GetEntitiesAsync(query =>
                query.Where(entity => entity.CustId == customerId));
        }

        /// <summary>
        /// Keeps only items whose CustId is absent from GetUnUploadCustIds. When that list is
        /// empty, the same list instance is returned unfiltered.
        /// </summary>
        public override List<CustomerAddressEntity> Before(SQLite.SQLiteConnection connection, List<CustomerAddressEntity> items, bool isFull,
            CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            else return items;
        }

        public Task<List<CustomerAddressEntity>> QueryByCustomerAsync(List<long> customerId, Data.Enums.CustomerAddressTypeEnum addressTypeEnum)
        {
            // The enum is converted to int once, outside the query, to be compared with the int
            // AddressType column.
            int type = (int)addressTypeEnum;

            return Repository.GetEntitiesAsync(query =>
            {

                // A null or empty customerId list skips the customer filter, so the result is
                // every valid address of the given type across all customers.
                return query.WhereIf(customerId?.Count > 0, entity => customerId.Contains(entity.CustId))
                     .Where(entity => entity.IsValid == true)
                     .Where(entity => entity.AddressType == type);
            });
        }
    }
}
