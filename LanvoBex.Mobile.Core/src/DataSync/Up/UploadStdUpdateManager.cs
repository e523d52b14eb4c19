/*
 * Uploads updates to Std customers, passing the base class's Progress and ExtendResult callbacks
 * to the service.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 标准店客户更新上传
    /// </summary>
    public class UploadStdUpdateManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateStdCustomerAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateStdCustomerCountAsync(cancellationToken);
        }

        /// <summary>
        /// StdUpdate has no data-uploaded notice in the base switch, so success sends only the
        /// Start and Completed steps.
        /// </summary>
        public UploadStdUpdateManager() : base(UploadModule.StdUpdate)
        {
            
        }
    }
}
