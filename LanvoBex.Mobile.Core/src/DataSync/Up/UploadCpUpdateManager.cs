/*
 * Uploads changes to existing CP customers, reporting progress and per-type result strings through
 * the base class callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// CP客户更新上传
    /// </summary>
    public class UploadCpUpdateManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateCpCustomerAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadUpdateCpCustomerCountAsync(cancellationToken);
        }

        /// <summary>
        /// The CpUpdate module tags the Start, Completed and Fail steps that the base ExecuteAsync
        /// sends.
        /// </summary>
        public UploadCpUpdateManager() : base(UploadModule.CpUpdate)
        {
        }
    }
}
