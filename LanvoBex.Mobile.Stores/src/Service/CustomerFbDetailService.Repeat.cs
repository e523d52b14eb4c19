/*
 * Filters incoming FB detail records by Id against GetUnUploadCustIds. For each record it then
 * updates the matching CustomerEntity's location and replaces that customer's price set relation.
 * Unlike the CP detail path, the customer row is changed only when the record carries a geohash,
 * and null price set and distributor ids are handled here.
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
    public class CustomerFbDetailService : BaseService<long, CustomerFbDetailEntity>, ICustomerFbDetailService
    {
        public CustomerFbDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        public override List<CustomerFbDetailEntity> Before(SQLiteConnection connection, List<CustomerFbDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.Id)).ToList();
            }

            return items;
        }
        public override void Initializing(SQLiteConnection connection, CustomerFbDetailEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
            var customer = connection.Find<CustomerEntity>(item.Id);
            // Latitude and Longitude are written only together with GeoHashCode. A record whose
            // geohash IsNull leaves the customer row untouched.
            if (customer != null && !item.GeoHashCode.IsNull())
            {
                customer.GeoHashCode = item.GeoHashCode;
                customer.Latitude = item.Latitude;
                customer.Longitude = item.Longitude;
                connection.Update(customer);
            }
            var tableName = connection.Table<PriceSetCustomerRelEntity>().Table.TableName;
            // Every relation row for this customer is deleted, even when no new row follows.
            connection.Execute($@"delete from {tableName} as priceRel where priceRel.CustomerId = ?", item.Id);
            // A null PriceSetId makes this comparison false, so both null and 0 mean that no
            // relation is inserted.
            if (item.PriceSetId > 0)
            {
                // A null DistributorId is stored as 0. PriceSetId cannot be null at this point
                // because of the check above, so its ?? 0 never applies.
                var priceSetRel = new PriceSetCustomerRelEntity
                {
                    IsValid = true,
                    CreateTime = DateTime.Now,
                    ModifyTime = DateTime.Now,
                    CustomerId = item.Id,
                    PriceSetId = item.PriceSetId ?? 0,
                    CompanyId = item.CompanyId,
                    DistributorId = item.DistributorId ?? 0,
                    DistributorContractId = item.DistributorContractId
                }.EnsureAndGenerateId();
                connection.Insert(priceSetRel);
            }
        }
    }
}
