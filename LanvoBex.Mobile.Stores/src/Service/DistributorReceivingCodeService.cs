/*
 * Stores DistributorReceivingCodeEntity rows through long-keyed BaseService. An Initializing
 * override queues each entity's collection-code image for download on the shared queue.
 */
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class DistributorReceivingCodeService : BaseService<long, DistributorReceivingCodeEntity>
    {
        public DistributorReceivingCodeService(DbContextBase dbContextBase) : base(dbContextBase) { }

        public override void Initializing(SQLiteConnection connection, DistributorReceivingCodeEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            // Runs for each entity handed to this override, whatever isAll holds, and passes both
            // collection-code path properties to the ImageDownloadQueue singleton.
            ImageDownloadQueue.Instance.EnqueueUrl(entity.FullCollectionCodePath, entity.CollectionCodePath);
        }
    }
}
