/*
 * Runs a periodic incremental sync of base data. When the device has internet and a token is
 * stored, it reads the last base-data pull time and loads a download built from that time through
 * the sync pipeline. Exceptions from the sync are tracked rather than rethrown, so a failed run
 * does not fault the job. The completion line is logged on every run that passes both early
 * checks.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.DataSync.Lite;
using Quartz;
using Xamarin.Essentials;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Core.Jobs
{
    [AutomaticUpdateJob("BaseDataAutomaticUpdate", Interval = 5, DelayMinutes = 5)]
    public class BaseDataAutomaticUpdateJob : IJob
    {
        public async ValueTask Execute(IJobExecutionContext context, System.Threading.CancellationToken cancellationToken)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            // Without a stored token the run is skipped silently, and no completion line is
            // logged.
            if (string.IsNullOrWhiteSpace(PreferenceService.Token))
            {
                return;
            }

            try
            {
                await ExecuteAsync(cancellationToken);
            }
            catch (System.Exception e)
            {
                e.Track();
            }

            Logger.Info("增量更新基础数据任务运行结束, 下次运行时间：{LocalDateTime}", context.NextFireTimeUtc?.LocalDateTime);
        }

        private async Task ExecuteAsync(System.Threading.CancellationToken cancellationToken)
        {
            var pullRecordService = StoreRoom.Default.GetService<PullRecordService>();
            if (pullRecordService == null)
            {
                return;
            }
            // A null time means no base-data pull has been recorded yet, so there is no point to
            // sync from and the run stops.
            var lastTime = await pullRecordService.GetLastPullTimeAsync(DownloadModule.BaseData);
            if (lastTime == null)
            {
                return;
            }
            DataTransferQueryDto query = new DataTransferQueryDto
            {
                LastPullTime = lastTime.Value,
            };
            await SyncLite.Instance.Load().ZipManager(new MultiSyncManager.Builder()
                .AddSyncManager(new SyncDownBaseDataManager(query))
                .Build())
                .LoadAsync(cancellationToken);
        }
    }
}
