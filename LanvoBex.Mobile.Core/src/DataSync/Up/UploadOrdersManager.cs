/*
 * Uploads sale orders, letting the service report progress and attach result strings through the
 * base callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 销售单上传
    /// </summary>
    public class UploadOrdersManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSaleOrdersAsync(Progress,ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSaleOrdersCountAsync(cancellationToken);
        }

        /// <summary>
        /// Tagged UploadModule.Order; the base class sends no data-uploaded notice for this module
        /// after success.
        /// </summary>
        public UploadOrdersManager() : base(UploadModule.Order)
        {
        }
    }
}
