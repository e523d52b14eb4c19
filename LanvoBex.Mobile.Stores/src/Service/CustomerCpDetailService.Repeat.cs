/*
 * Filters incoming CP detail records by Id against GetUnUploadCustIds. For each record,
 * Initializing copies location, StdCustId and Status onto the CustomerEntity with the same Id and
 * then rebuilds that customer's price set relation. It deletes every PriceSetCustomerRelEntity row
 * for the customer first and inserts a new row only when PriceSetId is positive.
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
    public class CustomerCpDetailService : BaseService<long, CustomerCpDetailEntity>, ICustomerCpDetailService
    {
        public CustomerCpDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerCpDetailEntity> Before(SQLiteConnection connection, List<CustomerCpDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            // The match here is on the record's own Id, not on a CustId property.
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.Id)).ToList();
            }

            return items;
        }

        public override void Initializing(SQLiteConnection connection, CustomerCpDetailEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
            var customer = connection.Find<CustomerEntity>(item.Id);
            if (customer != null)
            {
                // GeoHashCode is copied only when IsNull does not flag it, while the coordinates,
                // StdCustId and Status are always overwritten.
                if (!item.GeoHashCode.IsNull()) customer.GeoHashCode = item.GeoHashCode;
                customer.Latitude = item.Latitude;
                customer.Longitude = item.Longitude;
                customer.StdCustId = item.StdCustId;
                customer.Status = item.Status;
                connection.Update(customer);
            }

            // The table name comes from the ORM mapping, so the raw SQL targets whatever table
            // PriceSetCustomerRelEntity maps to.
            var tableName = connection.Table<PriceSetCustomerRelEntity>().Table.TableName;
            connection.Execute($@"delete from {tableName} as priceRel where priceRel.CustomerId = ?", item.Id);
            // For example, a PriceSetId of 0 leaves the customer with no relation row after the
            // delete above.
            if (item.PriceSetId > 0)
            {
                var priceSetRel = new PriceSetCustomerRelEntity
                {
                    IsValid = true,
                    CreateTime = DateTime.Now,
                    ModifyTime = DateTime.Now,
                    CustomerId = item.Id,
                    CompanyId = item.CompanyId,
                    PriceSetId = item.PriceSetId,
                    DistributorId = item.DistributorId,
                    DistributorContractId = item.DistributorContractId
                }.EnsureAndGenerateId();
                connection.Insert(priceSetRel);
            }
        }
    }
}
