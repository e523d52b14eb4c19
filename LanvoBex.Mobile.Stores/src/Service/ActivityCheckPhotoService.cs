/*
 * Stores ActivityCheckPhotoEntity rows keyed by long through BaseService, and each Initializing
 * call hands the entity's photo to the image download queue.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

using SQLite;

using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ActivityCheckPhotoService : BaseService<long, ActivityCheckPhotoEntity>, IActivityCheckPhotoService
    {
        public ActivityCheckPhotoService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

        /// <summary>
        /// Overrides the BaseService Initializing hook, acting only on the entity and leaving the
        /// connection untouched.
        /// </summary>
        public override void Initializing(SQLiteConnection connection, ActivityCheckPhotoEntity entity, bool isAll, CancellationToken cancellationToken = default)
        {
            // The URL and PhotoKey go together to the shared ImageDownloadQueue instance.
            AppService.ImageDownloadQueue.Instance.EnqueueUrl(entity.PhotoUrl, entity.PhotoKey);
        }
    }
}
