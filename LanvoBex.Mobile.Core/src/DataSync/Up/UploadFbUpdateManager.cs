/*
 * Uploads edits to FB customers through the service's update method, passing the base class's
 * progress and result callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// FB客户更新上传
    /// </summary>
    public class UploadFbUpdateManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateFbCustomerAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateFbCustomerCountAsync(cancellationToken);
        }

        /// <summary>
        /// FbUpdate is one of the modules for which the base class also sends a
        /// "customer_fb_update" data-uploaded notice after success.
        /// </summary>
        public UploadFbUpdateManager() : base(UploadModule.FbUpdate)
        {
            
        }
    }
}
