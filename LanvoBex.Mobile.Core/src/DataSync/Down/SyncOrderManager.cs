/*
 * Binds the download-to-database pipeline to the Selling module and registers the sale-order and
 * sedo-order store services that each downloaded file is offered to.
 */
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Service;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncOrderManager : SyncDownToStoreDBManager
    {
        /// <summary>
        /// The registration order is the order in which services are tried for every file inside
        /// the base transaction.
        /// </summary>
        public SyncOrderManager() : base(DownloadModule.Selling)
        {
            RegisterService<HistoryPriceService>();
            RegisterService<OmsOrderRoutingService>();
            RegisterService<RecentSedoProdService>();
            RegisterService<SaleOrderDetailService>();
            RegisterService<SaleOrderDraftService>();
            RegisterService<SaleOrderDraftDetailService>();
            RegisterService<SaleOrderService>();
            RegisterService<SaleOrderStatusLogService>();
            RegisterService<SedoOrderDetailService>();
            RegisterService<SedoOrderDraftDetailService>();
            RegisterService<SedoOrderDraftService>();
            RegisterService<SedoOrderService>();
            RegisterService<SedoOrderStatusLogService>();
            RegisterService<SedoDetailExtService>();
        }

        /// <summary>
        /// Chaining to this() registers all services first, and then the condition replaces the
        /// default query sent when fetching the download URL.
        /// </summary>
        public SyncOrderManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }

        /// <summary>
        /// Full loads call this hook before the transaction, and here it does no work.
        /// </summary>
        protected override Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }
}
