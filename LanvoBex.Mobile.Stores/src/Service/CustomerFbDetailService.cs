/*
 * Customer detail service with two hooks. Before discards incoming rows whose Id is in the
 * GetUnUploadCustIds list. Initializing then runs per row: it copies location onto the matching
 * CustomerEntity when a geohash is present, then replaces that customer's price-set relation by
 * deleting all existing ones and inserting at most one.
 */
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
    public partial class CustomerFbDetailService : BaseService<long, CustomerFbDetailEntity>, ICustomerFbDetailService
    {
        /// <param name="dbContextBase"></param>
        public CustomerFbDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <param name="connection"></param>
        /// <param name="items"></param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        public override List<CustomerFbDetailEntity> Before(SQLiteConnection connection, List<CustomerFbDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();

            if (custIds.Count > 0)
            {
                // A detail row's Id is the customer id itself, as Initializing also treats it, so
                // it is matched directly against the list.
                return items.Where(r => !custIds.Contains(r.Id)).ToList();
            }

            return items;
        }

        /// <param name="connection"></param>
        /// <param name="item"></param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        public override void Initializing(SQLiteConnection connection, CustomerFbDetailEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
            var entity = connection.Find<CustomerEntity>(item.Id);
            // Latitude and Longitude are copied only together with a geohash. With no matching
            // customer or an IsNull geohash, the customer row is left untouched.
            if (entity != null && !item.GeoHashCode.IsNull())
            {
                entity.GeoHashCode = item.GeoHashCode;
                entity.Latitude = item.Latitude;
                entity.Longitude = item.Longitude;

                connection.Update(entity);
            }

            var tableName = connection.Table<PriceSetCustomerRelEntity>().Table.TableName;
            // Deleting first means re-running for the same customer leaves at most one relation.
            // If PriceSetId is null or not positive, the customer ends with none.
            var sql = @$"delete from {tableName} as priceRel where priceRel.CustomerId = ?";
            connection.Execute(sql, item.Id);

            if (item.PriceSetId > 0)
            {
                // A null DistributorId is stored as 0, while DistributorContractId is copied as it
                // is, including null.
                var priceSetCustmerRelEntity = new PriceSetCustomerRelEntity
                {
                    IsValid = true,
                    CreateTime = System.DateTime.Now,
                    ModifyTime = System.DateTime.Now,
                    CustomerId = item.Id,
                    CompanyId = item.CompanyId,
                    PriceSetId = item.PriceSetId.Value,
                    DistributorId = item.DistributorId ?? 0,
                    DistributorContractId = item.DistributorContractId,
                }.EnsureAndGenerateId();

                connection.Insert(priceSetCustmerRelEntity);
            }
        }
    }
}
