using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ActivityCheckPhotoService : BaseService<long, ActivityCheckPhotoEntity>,
        IActivityCheckPhotoService
    {
        public ActivityCheckPhotoService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

        /// <summary>
        /// Runs per stored entity and queues the photo URL with its key so the image is fetched for
        /// offline use.
        /// </summary>
        public override void Initializing(SQLiteConnection connection, ActivityCheckPhotoEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            ImageDownloadQueue.Instance.EnqueueUrl(entity.PhotoUrl, entity.PhotoKey);
        }
    }
}
