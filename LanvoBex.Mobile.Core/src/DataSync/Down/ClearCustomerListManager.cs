/*
 * A sync step that empties the local customer table through CustomerAppService and then reports
 * completion; it never raises progress.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 清理客户列表
    /// </summary>
    public class ClearCustomerListManager : SyncManager
    {
        #region Implementation of SyncManager

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;
        public override event EventHandler SyncCompleted;
        public override async Task ExecuteAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            await StoreRoom.Default.GetService<CustomerAppService>().ClearAsync();
            // Raised only after ClearAsync finishes; if clearing throws, the exception propagates
            // and SyncCompleted is not raised.
            SyncCompleted?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
