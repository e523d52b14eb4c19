/*
 * Uploads FB customers created offline; the service reports progress and extra results back
 * through the base callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// FB客户新增上传
    /// </summary>
    public class UploadFbCreateCustomerManager : SyncUploadDataManager<IDataUploadService>
    {
        public override async Task UploadAsync(CancellationToken cancellationToken)
        {
            await _dataUploadService.UploadCreateFbCustomerAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadCreateFbCustomerCountAsync(cancellationToken);
        }

        /// <summary>
        /// FbCreate has no data-uploaded notice in the base class, so finishing this step sends
        /// only the upload step events.
        /// </summary>
        public UploadFbCreateCustomerManager() : base(UploadModule.FbCreate)
        {
            
        }
    }
}
