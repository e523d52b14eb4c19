/*
 * Uploads Sedo orders through the service's Sedo methods, with progress and results reported
 * through the base callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 销售体销售单
    /// </summary>
    public class UploadSeodsManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSedoOrdersAsync(Progress,ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSedoOrdersCountAsync(cancellationToken);
        }

        /// <summary>
        /// After a successful upload under UploadModule.Sedo, the base class also sends a
        /// "sedo_order" data-uploaded notice.
        /// </summary>
        public UploadSeodsManager() : base(UploadModule.Sedo)
        {
            
        }
    }
}
