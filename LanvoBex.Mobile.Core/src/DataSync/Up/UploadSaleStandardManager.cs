/*
 * Uploads sale standard check records, passing the base class's throttled Progress and
 * ExtendResult callbacks to the service.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 销售达标清单上传
    /// </summary>
    public class UploadSaleStandardManager : SyncUploadDataManager<IDataUploadService>
    {
        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSaleStandardCheckAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadSaleStandardCheckCountAsync(cancellationToken);
        }

        /// <summary>
        /// The SaleStandard module labels this manager's upload steps and is exposed through the
        /// base UploadModule property.
        /// </summary>
        public UploadSaleStandardManager() : base(UploadModule.SaleStandard)
        {
        }
    }
}
