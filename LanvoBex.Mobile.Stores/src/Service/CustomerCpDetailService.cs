/*
 * Handles customer detail rows that share their Id with a CustomerEntity. Before drops items for
 * customers listed by GetUnUploadCustIds. Given one item and a connection, Initializing copies
 * location and status fields onto the matching customer row and then rebuilds that customer's
 * price set relation.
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
    public partial class CustomerCpDetailService : BaseService<long, CustomerCpDetailEntity>,
        ICustomerCpDetailService
    {
        public CustomerCpDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerCpDetailEntity> Before(SQLite.SQLiteConnection connection, List<CustomerCpDetailEntity> items, bool isFull,
            CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();

            if (custIds.Count > 0)
            {
                // Items are matched on Id, not a CustId, because the item's Id is the customer id,
                // as the CustomerEntity lookup in Initializing shows.
                return items.Where(r => !custIds.Contains(r.Id)).ToList();
            }
            else return items;
        }

        public override void Initializing(SQLite.SQLiteConnection connection, CustomerCpDetailEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
            var customerEntity = connection.Find<CustomerEntity>(item.Id);
            // When no CustomerEntity has this Id, nothing is updated, but the price relation steps
            // below still run.
            if (customerEntity != null)
            {
                // GeoHashCode is copied only when the incoming value passes the IsNull check, so
                // an existing hash is kept otherwise. The other fields below are overwritten
                // unconditionally.
                if (!item.GeoHashCode.IsNull())
                {
                    customerEntity.GeoHashCode = item.GeoHashCode;
                }

                customerEntity.Latitude = item.Latitude;
                customerEntity.Longitude = item.Longitude;

                customerEntity.StdCustId = item.StdCustId;
                customerEntity.Status = item.Status;

                customerEntity.AMapPoiId = item.AmapPoiId;
                customerEntity.IsTryAss = item.IsTryAss;
                connection.Update(customerEntity);
            }

            // The table name comes from the ORM mapping, so the raw delete targets the same table
            // the entity maps to.
            var tableName = connection.Table<PriceSetCustomerRelEntity>().Table.TableName;
            // All relations for this customer are deleted first. Afterwards the customer has at
            // most the one relation inserted below, or none when PriceSetId is 0 or less.
            connection.Execute($"delete from {tableName} as priceRel where priceRel.{nameof(PriceSetCustomerRelEntity.CustomerId)} = ?", item.Id);

            if (item.PriceSetId > 0)
            {
                var priceSetCustomerRelEntity = new PriceSetCustomerRelEntity()
                {
                    IsValid = true,
                    CreateTime = System.DateTime.Now,
                    ModifyTime = System.DateTime.Now,
                    CustomerId = item.Id,
                    CompanyId = item.CompanyId,
                    PriceSetId = item.PriceSetId,
                    DistributorId = item.DistributorId,
                    DistributorContractId = item.DistributorContractId
                }.EnsureAndGenerateId();
                connection.Insert(priceSetCustomerRelEntity);
            }
        }
    }
}
