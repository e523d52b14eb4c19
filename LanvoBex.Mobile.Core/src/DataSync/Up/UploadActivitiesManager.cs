/*
 * Upload step for activity check records, passing the base class's Progress and ExtendResult
 * callbacks to the upload service's activity methods.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 拉新问答上传
    /// </summary>
    public class UploadActivitiesManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadActivityCheckAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadActivityCheckCountAsync(cancellationToken);
        }

        /// <summary>
        /// Registers as UploadModule.Activity, the module carried by every start, completion and
        /// failure step this manager sends.
        /// </summary>
        public UploadActivitiesManager() : base(UploadModule.Activity)
        {
        }
    }
}
