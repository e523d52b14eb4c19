using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class DataSyncFailureEventArgs : EventArgs
    {
        public DataSyncFailureEventArgs(Exception error, bool? isPullFullData)
        {
            Error = error;
            IsPullFullData = isPullFullData;
        }

        public Exception Error { get; }

        /// <summary>Whether the failed run was a full pull; null for a run of given managers.</summary>
        public bool? IsPullFullData { get; }
    }

    /// <summary>
    /// Runs the base data downloads (base data, products, activities, sales standards) one after
    /// another in the background, one run at a time, and reports their steps and outcome.
    /// </summary>
    public class GlobalDataSyncHelper
    {
        private static readonly Lazy<GlobalDataSyncHelper> _instance = new Lazy<GlobalDataSyncHelper>(() => new GlobalDataSyncHelper());
        private readonly object _locker = new object();
        private CancellationTokenSource _cancellationTokenSource;

        public static GlobalDataSyncHelper Instance => _instance.Value;

        public bool IsDownloading { get; private set; }

        public event EventHandler<SyncDownEventArg> StepProgressChanged;

        public event EventHandler Completed;

        public event EventHandler<DataSyncFailureEventArgs> Failed;

        /// <summary>Failures of the customer list downloads, which do not stop the base data.</summary>
        public event EventHandler<DataSyncFailureEventArgs> OtherErrorHandle;

        /// <summary>
        /// Downloads the base and product data; a full pull asks for all data again, otherwise only what
        /// changed since each module's last pull.
        /// </summary>
        public void ExecuteSyncBg(bool isPullFullData = false)
        {
            _ = RunAsync(async () => await CreateBaseManagersAsync(isPullFullData), isPullFullData);
        }

        public void StartDownload(params SyncDownToStoreDBManager[] managers)
        {
            _ = RunAsync(() => Task.FromResult<IList<SyncDownToStoreDBManager>>(managers), null);
        }

        public void Cancel()
        {
            _cancellationTokenSource?.Cancel();
        }

        private static async Task<IList<SyncDownToStoreDBManager>> CreateBaseManagersAsync(bool isPullFullData)
        {
            // The base and product data ("正在同步基础和产品数据"); activities and sale standards
            // are downloaded for the customers a page names (they need the customer ids).
            var modules = new[] { DownloadModule.BaseData, DownloadModule.Product };
            var records = isPullFullData
                ? new List<Stores.Entity.PullRecordEntity>()
                : await StoreRoom.Default.GetService<PullRecordService>().GetAsync(modules.Select(m => m.ToString().ToLowerInvariant()).ToArray());

            DataTransferQueryDto Query(DownloadModule module) => new DataTransferQueryDto
            {
                LastPullTime = records?.FirstOrDefault(r => string.Equals(r.Module, module.ToString(), StringComparison.OrdinalIgnoreCase))?.LastPullTime
            };

            return new List<SyncDownToStoreDBManager>
            {
                new SyncDownBaseDataManager(Query(DownloadModule.BaseData)),
                new SyncDownProductInfoManager(Query(DownloadModule.Product)),
            };
        }

        private async Task RunAsync(Func<Task<IList<SyncDownToStoreDBManager>>> managersFactory, bool? isPullFullData)
        {
            lock (_locker)
            {
                if (IsDownloading) return;
                IsDownloading = true;
                _cancellationTokenSource = new CancellationTokenSource();
            }

            var token = _cancellationTokenSource.Token;
            Exception baseError = null;
            try
            {
                var managers = await managersFactory();
                foreach (var manager in managers)
                {
                    token.ThrowIfCancellationRequested();
                    manager.DownStepHandler += OnDownStep;
                    try
                    {
                        await manager.ExecuteAsync(token);
                    }
                    catch (Exception exception) when (manager is SyncDownCustomerListManager)
                    {
                        Logger.Error(exception, "客户列表同步失败");
                        OtherErrorHandle?.Invoke(this, new DataSyncFailureEventArgs(exception, isPullFullData));
                    }
                    finally
                    {
                        manager.DownStepHandler -= OnDownStep;
                    }
                }
            }
            catch (Exception exception)
            {
                baseError = exception;
            }
            finally
            {
                lock (_locker)
                {
                    IsDownloading = false;
                }
            }

            if (baseError == null)
            {
                Completed?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                Failed?.Invoke(this, new DataSyncFailureEventArgs(baseError, isPullFullData));
            }
        }

        private void OnDownStep(object sender, SyncDownEventArg e)
        {
            StepProgressChanged?.Invoke(this, e);
        }
    }
}
