using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public class DistributorReceivingCodeService : BaseService<long, DistributorReceivingCodeEntity>
    {
        public DistributorReceivingCodeService(DbContextBase dbContextBase)
       : base(dbContextBase)
        {
        }

        /// <summary>
        /// Queues the collection code image by full path, keyed by its stored path, for each record
        /// stored.
        /// </summary>
        public override void Initializing(SQLiteConnection connection, DistributorReceivingCodeEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            ImageDownloadQueue.Instance.EnqueueUrl(entity.FullCollectionCodePath, entity.CollectionCodePath);
        }

    }
}
