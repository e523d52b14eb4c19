/*
 * Customer photo service with two hooks. Before discards incoming photos that belong to customers
 * in the GetUnUploadCustIds list. Initializing queues each remaining photo's URL, together with
 * its PhotoKey, on the shared ImageDownloadQueue instance. PhotoKey is also declared as the base
 * service's union key property.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.AppService;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 客户图片服务
    /// </summary>
    public partial class CustomerPhotoService : BaseService<long, CustomerPhotoEntity>, ICustomerPhotoService
    {
        /// <summary>
        /// 用来检查
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new[] { nameof(CustomerPhotoEntity.PhotoKey) };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerPhotoService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 之前
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="items"></param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        public override List<CustomerPhotoEntity> Before(SQLiteConnection connection, List<CustomerPhotoEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // When the list is empty, the original items list is returned as is rather than a
            // filtered copy.
            var custIds = connection.GetUnUploadCustIds();
            if (custIds.Count > 0)
            {
                // Photos are matched by their CustId, not by their own Id.
                return items.Where(r => !custIds.Contains(r.CustId)).ToList();
            }

            return items;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <param name="isAll"></param>
        /// <param name="cancellationToken"></param>
        public override void Initializing(SQLiteConnection connection, CustomerPhotoEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            // Runs once per entity and does no database work here; it only enqueues the URL paired
            // with its key.
            ImageDownloadQueue.Instance.EnqueueUrl(entity.PhotoUrl, entity.PhotoKey);
        }
    }
}
