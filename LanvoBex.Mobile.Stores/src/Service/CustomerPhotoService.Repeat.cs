/*
 * Stores customer photo records keyed by PhotoKey and drops those whose CustId is among the ids
 * from GetUnUploadCustIds. Initializing queues an entity's photo URL for download under its
 * PhotoKey.
 */
using LanvoBex.Mobile.Data.Storage;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Entity.Kdscloud;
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
    public class CustomerPhotoService : BaseService<long, CustomerPhotoEntity>, ICustomerPhotoService
    {
        /// <summary>
        /// This initializer creates the array once per service instance, unlike a getter that
        /// builds a new array on every call.
        /// </summary>
        protected override string[] UnionKeyPropertyNames
        {
            get;
        } = new string[] { nameof(CustomerPhotoEntity.PhotoKey) };

        public CustomerPhotoService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerPhotoEntity> Before(SQLiteConnection connection, List<CustomerPhotoEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }
            return items;
        }

        public override void Initializing(SQLiteConnection connection, CustomerPhotoEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            // This only adds the download to the shared ImageDownloadQueue instance and writes
            // nothing to the database.
            ImageDownloadQueue.Instance.EnqueueUrl(entity.PhotoUrl, entity.PhotoKey);
        }
    }
}
