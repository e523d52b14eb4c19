using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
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
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerAddressService : BaseService<long, CustomerAddressEntity>, ICustomerAddressService
    {
        public CustomerAddressService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public async Task<List<CustomerAddressEntity>> GetByCustomerIdAsync(long customerId)
        {
            return await Repository.GetEntitiesAsync((query) =>
            {
                return query.Where(entity => entity.CustId == customerId);
            });
        }

        /// <summary>
        /// Drops incoming addresses for customers whose local changes are not yet uploaded, so a
        /// sync cannot overwrite pending edits. When nothing is pending, the list is returned
        /// unchanged.
        /// </summary>
        public override List<CustomerAddressEntity> Before(SQLiteConnection connection, List<CustomerAddressEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            return items;
        }

        /// <summary>
        /// Addresses are matched on CustId, so the key is the customer rather than the address row.
        /// </summary>
        protected override string[] UnionKeyPropertyNames
        {
            get
            {
                return new string[] { nameof(CustomerAddressEntity.CustId) };
            }
        }

        public Task<List<CustomerAddressEntity>> QueryByCustomerAsync(List<long> customerId, CustomerAddressTypeEnum addressTypeEnum)
        {
            // The enum is cast once to int, because AddressType is stored and compared as an
            // integer.
            var type = (int)addressTypeEnum;
            return Repository.GetEntitiesAsync((query) => 
            {
                // A null or empty id list skips the customer filter and returns valid addresses of
                // the given type for every customer.
                return query.WhereIf(customerId?.Count > 0, entity => customerId.Contains(entity.CustId))
                                .Where(entity => entity.IsValid)
                                .Where(entity => entity.AddressType == type);
            });

        }
    }
}
