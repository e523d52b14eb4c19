/*
 * Upload manager for attachments, registered under UploadModule.Resource.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 附件上传
    /// </summary>
    public class UploadResourceManager : SyncUploadDataManager<IDataUploadService>
    {
        public UploadResourceManager() : base(UploadModule.Resource)
        {
        }

        public override async Task UploadAsync(CancellationToken cancellationToken)
        {
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            // Reports how many attachments are pending, straight from the service's resource
            // count.
            return _dataUploadService.UploadResourceCountAsync(cancellationToken);
        }
    }
}
