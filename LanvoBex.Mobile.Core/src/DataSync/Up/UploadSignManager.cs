/*
 * Uploads sign records through the service, reporting progress and collected result strings
 * through the base class callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 考勤上传
    /// </summary>
    public class UploadSignManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSignAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSignCountAsync(cancellationToken);
        }

        /// <summary>
        /// Under UploadModule.Sign the base class follows a successful upload with a "visit"
        /// data-uploaded notice.
        /// </summary>
        public UploadSignManager() : base(UploadModule.Sign)
        {
            
        }
    }
}
