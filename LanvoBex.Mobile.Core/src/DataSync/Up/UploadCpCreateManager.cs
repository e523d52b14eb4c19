/*
 * Uploads newly created CP customers, handing the service the base class's throttled Progress and
 * ExtendResult callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// CP客户新增上传
    /// </summary>
    public class UploadCpCreateManager : SyncUploadDataManager<IDataUploadService>
    {
        public override async Task UploadAsync(CancellationToken cancellationToken)
        {
            await _dataUploadService.UploadCreateCpCustomerAsync(Progress, ExtendResult, cancellationToken);
        }

        /// <summary>
        /// Counts pending items without uploading; the number comes straight from the service's
        /// matching count method.
        /// </summary>
        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadCreateCpCustomerCountAsync(cancellationToken);
        }

        public UploadCpCreateManager() : base(UploadModule.CpCreate)
        {
        }
    }
}
