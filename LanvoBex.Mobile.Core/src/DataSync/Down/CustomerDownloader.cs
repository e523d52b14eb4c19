/*
 * Runs customer data downloads keyed by organisation or region through one lazily created
 * instance. Each running download is held in DownloadingList under its Param key, together with
 * its SyncDownCustomerListManager and CancellationTokenSource. Start and the BatchStart overloads
 * lead to Download. Download clears stored data once per device, registers the key, holds a
 * download record, then hands the manager to SyncLite to run in a sliding window. Manager progress
 * is relayed through DownloadHandler. Keys leave the list on Finished or PartialFail, on error, on
 * cancel, or when logout stops all tasks.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.DataSync.Lite;
using Xamarin.Essentials;
using DownloadType = LanvoBex.Mobile.Core.DataSync.Toolkit.DownloadType;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class CustomerDownloader
    {
        /// <summary>
        /// Built on first access to Instance. From then on the constructor's login and logout
        /// subscriptions stay in place for the life of the process.
        /// </summary>
        private static Lazy<CustomerDownloader> _instance = new Lazy<CustomerDownloader>(() =>
        {
            return new CustomerDownloader();
        });
        /// <summary>
        /// Preferences key. Once it is true, the one-time clear in Download is skipped on this
        /// device.
        /// </summary>
        private const string Migrationkey = nameof(CustomerDownloader) + "_Migrationkey";
        public static CustomerDownloader Instance
        {
            get
            {
                // Every access fetches the record service again from StoreRoom.Default before
                // returning the shared instance, so callers get whatever service StoreRoom.Default
                // hands out at that moment.
                _instance.Value._recordService = StoreRoom.Default.GetService<CustomerDownloadRecordService>();
                return _instance.Value;
            }
        }

        /// <summary>
        /// Raised with a record's state after a download is held, on every manager event, for each
        /// entity in a batch cancel, and after ClearByAsync.
        /// </summary>
        public event EventHandler<SyncCustomerStateEvent> DownloadHandler;

        /// <summary>
        /// Raised from the SyncLite error callback with the failing key's organisation, or 0, and
        /// its region.
        /// </summary>
        public event EventHandler<ErrorEvent> DownloadError;

        public event EventHandler ResetHandler;

        private CustomerDownloadRecordService _recordService;

        private Task _migrationTask;

        /// <summary>
        /// One entry per running download. Key presence is what Download's duplicate check,
        /// IsDownloading and the IsOther* queries test.
        /// </summary>
        private Dictionary<Param, Tuple<SyncDownCustomerListManager, CancellationTokenSource>> DownloadingList { get; } =
            new Dictionary<Param, Tuple<SyncDownCustomerListManager, CancellationTokenSource>>();

        private CustomerDownloader()
        {
            _recordService = StoreRoom.Default.GetService<CustomerDownloadRecordService>();
            EventBus.Current.LoginSucceed += CurrentOnLoginSucceed;
            EventBus.Current.LogStatusOut += CurrentOnLogStatusOut;
        }

        private void CurrentOnLogStatusOut(object sender, EventArgs e)
        {
            StopAllTask();
        }

        /// <summary>
        /// Fetches the service again after login, the same fetch the Instance getter does.
        /// </summary>
        private void CurrentOnLoginSucceed(object sender, EventArgs e)
        {
            _recordService = StoreRoom.Default.GetService<CustomerDownloadRecordService>();
        }
        /// <summary>
        /// Keeps only records whose state lies strictly between NotStarted and PartialFail in enum
        /// order. It sorts them with the highest state value first, then starts each one. A record
        /// with neither an organisation id above 0 nor a region starts nothing.
        /// </summary>
        public void BatchStart(List<CustomerDownloadRecordEntity> entities)
        {
            if (entities == null || entities.Count == 0)
            {
                return;
            }
            entities = entities.Where(entity => entity.DState > LanvoBex.Mobile.Data.Enums.DownloadState.NotStarted && entity.DState < LanvoBex.Mobile.Data.Enums.DownloadState.PartialFail).ToList();
            entities.Sort((x, y) => (int) (y.DState - x.DState));
            foreach (var item in entities)
            {
                Start(item.OrgId, item.RegionFullPath);
            }
        }

        /// <summary>
        /// Awaits each Download in turn, so one key is registered and its record held before the
        /// next is tried. Download does not await the SyncLite run, so this does not wait for the
        /// data itself.
        /// </summary>
        public async void BatchStart(List<Param> @params)
        {
            foreach (var item in @params)
            {
                await Download(item);
            }
        }

        /// <summary>
        /// Cancels the records through the record service, then raises one DownloadHandler event
        /// built from each entity object. DownloadingList is not touched here.
        /// </summary>
        public async Task BatchCancelAsync(List<CustomerDownloadRecordEntity> entities)
        {
            await _recordService.BatchCancelAsync(entities);
            foreach (var entity in entities)
            {
                DownloadHandler?.Invoke(this, SyncCustomerStateEvent.CreateFrom(entity));
            }
        }
        /// <summary>
        /// The organisation wins when both are given: Start(5, "A/B") downloads by organisation 5.
        /// With orgId 0 and an empty region, nothing happens.
        /// </summary>
        public void Start(long orgId = 0, string regionFullPath = null)
        {
            if (orgId > 0)
            {
                StartByOrg(orgId);
            }
            else if (!string.IsNullOrEmpty(regionFullPath))
            {
                StartByRegion(regionFullPath);
            }
        }

        public void StartByRegion(string regionFullPath)
        {
            if (string.IsNullOrEmpty(regionFullPath))
            {
                return;
            }
            // The task is not awaited. If the one-time clear is still pending, this returns before
            // the key is registered.
            Download(Param.CreateWithRegion(regionFullPath));
        }

        /// <summary>
        /// Cancels every token and empties the list without calling the managers' CancelAsync,
        /// unlike CancelAsync below.
        /// </summary>
        private void StopAllTask()
        {
            foreach (var item in DownloadingList)
            {
                item.Value.Item2.Cancel();
            }
            DownloadingList.Clear();
        }

        /// <summary>
        /// A null OrgId is passed as 0, so CancelAsync rebuilds the same key that Start used.
        /// </summary>
        public async Task BatchCancelAsync(List<Param> @params)
        {
            foreach (var item in @params)
            {
                await CancelAsync(item.RegionFullPath, item.OrgId ?? 0);
            }
        }
        /// <summary>
        /// A key that is not running is ignored.
        /// </summary>
        public async Task CancelAsync(string regionFullPath = null, long orgId = 0)
        {
            // The key is built the same way as in Start, so organisation wins over region and
            // the lookup hits.
            var param = Param.Create(orgId, regionFullPath);
            if (DownloadingList.TryGetValue(param, out var task))
            {
                if (!task.Item2.IsCancellationRequested)
                {
                    task.Item2.Cancel();
                }
                // The manager's cancel is awaited before the key is removed, so IsDownloading
                // stays true until the manager has finished cancelling.
                await task.Item1.CancelAsync();
                DownloadingList.Remove(param);
            }
        }

        /// <summary>
        /// True when at least one record is in the Finished, ErrorWhenIgnore, PartialFail or Cancel
        /// state.
        /// </summary>
        public async Task<bool> IsDataDownloadedAsync()
        {
            return await _recordService.CountAsync(query => {
                return query.Where(d => d.DState == LanvoBex.Mobile.Data.Enums.DownloadState.Finished || d.DState == LanvoBex.Mobile.Data.Enums.DownloadState.ErrorWhenIgnore || d.DState == LanvoBex.Mobile.Data.Enums.DownloadState.PartialFail || d.DState == LanvoBex.Mobile.Data.Enums.DownloadState.Cancel);
            }) > 0;
        }
        /// <summary>
        /// Clears stored data for one key through the manager's static method. It then raises that
        /// key's record, read back from the service.
        /// </summary>
        public async Task ClearByAsync(string regionFullPath = null, long orgId = 0)
        {
            await SyncDownCustomerListManager.ClearByAsync(regionFullPath, orgId);
            SyncCustomerStateEvent eventArgs = SyncCustomerStateEvent.CreateFrom(await _recordService.QueryByAsync(orgId, regionFullPath));
            DownloadHandler?.Invoke(this, eventArgs);
        }
        /// <summary>
        /// Stops and forgets every running download, clears all stored download data, then raises
        /// ResetHandler so listeners can reset.
        /// </summary>
        public async Task ClearAllAsync()
        {
            StopAllTask();
            DownloadingList.Clear();
            await SyncDownCustomerListManager.ClearDownloadAsync();
            ResetHandler?.Invoke(this, EventArgs.Empty);
        }



        public void StartByOrg(long orgId)
        {
            Download(Param.CreateWithOrg(orgId));
        }

        private async Task Download(Param param)
        {
            // The first download on a device clears the stored data once, before any download is
            // registered or held.
            if (_migrationTask == null && !Preferences.Get(Migrationkey, false))
            {
                _migrationTask = ClearAllAsync();
            }
            // Once set, the clear task is kept for the process. Later calls await an already
            // finished task and return from the await at once.
            if (_migrationTask != null)
            {
                await _migrationTask;
                Preferences.Set(Migrationkey, true);
            }
            // A repeated request for a key that is already running returns silently.
            if (DownloadingList.ContainsKey(param))
            {
                return;
            }

            // For region keys the query is sent with OrgId 0.
            var downloadManager = new SyncDownCustomerListManager
            {
                QueryParam = new DataTransferQueryDto
                {
                    RegionFullPath = param.RegionFullPath,
                    OrgId = param.OrgId ?? 0
                }
            };

            var cancellationTokenSource = new CancellationTokenSource();
            // The entry is added before the awaited hold, so a second request for the same key is
            // blocked at once.
            DownloadingList.TryAdd(param, new Tuple<SyncDownCustomerListManager, CancellationTokenSource>(downloadManager, cancellationTokenSource));

            CustomerDownloadRecordEntity recordEntity;
            try
            {
                recordEntity = await downloadManager.HoldAsync();
            }
            catch
            {
                // If holding the record fails, the key is dropped so the same download can be
                // requested again. The exception is rethrown.
                DownloadingList.Remove(param);
                throw;
            }

            // The first event carries the state of the record just held.
            DownloadHandler?.Invoke(this, SyncCustomerStateEvent.CreateFrom(recordEntity));

            EventHandler<SyncCustomerStateEvent> extraEventHandler = null;
            // Declared as null first so the lambda can unsubscribe itself. It relays every manager
            // event and releases the key on Finished or PartialFail.
            extraEventHandler = (sender, e) =>
            {
                if (e.DownloadState == LanvoBex.Mobile.Data.Enums.DownloadState.Finished || e.DownloadState == LanvoBex.Mobile.Data.Enums.DownloadState.PartialFail)
                {
                    downloadManager.ExtraEventHandler -= extraEventHandler;
                    DownloadingList.Remove(param);
                }

                DownloadHandler?.Invoke(this, e);

            };
            downloadManager.ExtraEventHandler += extraEventHandler;

            // The SyncLite pipeline runs the migration check before processing. On error it raises
            // DownloadError, drops the key and detaches the relay. It then runs the manager in the
            // "customer" sliding window under this download's token.
            SyncLite.Instance
            .Load()
                .BeforeProcessor(new FuncTaskProcessor(c =>
                {
                    if (!Preferences.Get(Migrationkey, false))
                    {
                        ClearAllAsync();
                        Preferences.Set(Migrationkey, true);
                    }
                    return Task.CompletedTask;
                }))
            .DoOnError(e =>
                {
                    DownloadError?.Invoke(this, new ErrorEvent()
                    {
                        ErrorMessage = e.Message,
                        OrgId = param.OrgId ?? 0,
                        RegionFullPath = param.RegionFullPath,
                    });
                    DownloadingList.Remove(param);
                    downloadManager.ExtraEventHandler -= extraEventHandler;
                }
            )
            .ZipManager(downloadManager)
            .ExecInSlidingWindow("customer",cancellationTokenSource.Token);
        }

        /// <summary>
        /// Builds the key with the same organisation-first rule as Start.
        /// </summary>
        public bool IsDownloading(string regionFullPath = null, long orgId = 0)
        {
            var param = Param.Create(orgId, regionFullPath);

            return DownloadingList.ContainsKey(param);
        }

        /// <summary>
        /// The city path is the first two '/' segments: "A/B/C" gives "A/B". This returns true when
        /// any running region key is non-empty, differs from the given path, and does not start
        /// with "A/B". Organisation keys have no region and never count. An empty input always
        /// gives false.
        /// </summary>
        public bool IsOtherCityDownloading(string regionFullPath)
        {
            string cityPath;
            if (string.IsNullOrEmpty(regionFullPath))
            {
                cityPath = "";
            }
            else
            {
                var list = regionFullPath.Split('/').ToList();
                if (list.Count > 2)
                {
                    list = list.Take(2).ToList();
                }
                cityPath = string.Join("/", list);
            }
            return DownloadingList.Any(item => !string.IsNullOrEmpty(regionFullPath)
            && !string.IsNullOrEmpty(item.Key.RegionFullPath)
            && !string.Equals(item.Key.RegionFullPath, regionFullPath) && !item.Key.RegionFullPath.StartsWith(cityPath));
        }

        /// <summary>
        /// Passes the key's region and its organisation, or 0, to the record service, which decides
        /// what conflicts.
        /// </summary>
        public Task<List<CustomerDownloadRecordEntity>> IsConflictDownloadingAsync(Param param, params LanvoBex.Mobile.Data.Enums.DownloadState[] checkState)
        {
            return _recordService.IsConflictDownloadingAsync(param.RegionFullPath, param.OrgId ?? 0, checkState);
        }

        public async Task<List<CustomerDownloadRecordDto>> GetDownloadRecordListAsync(params LanvoBex.Mobile.Data.Enums.DownloadState[] checkState)
        {
            return await _recordService.GetDownloadRecordListAsync(checkState);
        }

        /// <summary>
        /// Region keys have a null OrgId, fail the &gt; 0 test and never count. Only a running
        /// organisation key other than orgId counts.
        /// </summary>
        public bool IsOtherOrgDownloading(long orgId)
        {
            return DownloadingList.Any(item => item.Key.OrgId > 0 && item.Key.OrgId != orgId);
        }
    }

    public class ErrorEvent : EventArgs
    {
        public string RegionFullPath { get; set; }

        public long OrgId { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Dictionary key for a download. Equality and hash both come from the ToString form, so two
    /// Params match when type, region and organisation all match.
    /// </summary>
    public class Param
    {
        public long? OrgId { get; set; }

        public string RegionFullPath { get; set; }

        public DownloadType DownloadType { get; set; } 

        public override string ToString()
        {
            // CreateWithOrg(7) gives "Branch__7" and CreateWithRegion("A/B") gives "City_A/B_". A
            // null region is written as empty.
            return $"{DownloadType.ToString()}_{RegionFullPath ?? ""}_{OrgId}";
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is Param))
            {
                return false;
            }
            // Any Param with the same string form is equal, whatever object it is.
            return ToString().Equals(obj.ToString());
        }

        /// <summary>
        /// The organisation wins when both are given. With neither, an empty key is returned.
        /// </summary>
        public static Param Create(long orgId, string regionFullPath)
        {
            if (orgId > 0)
            {
                return CreateWithOrg(orgId);
            }
            else if (!string.IsNullOrEmpty(regionFullPath))
            {
                return CreateWithRegion(regionFullPath);
            }
            return new Param();
        }

        public static Param CreateWithRegion(string regionFullPath)
        {
            return new Param
            {
                RegionFullPath = regionFullPath,
                DownloadType = DownloadType.City
            };
        }

        public static Param CreateWithOrg(long orgId)
        {
            return new Param
            {
                OrgId = orgId,
                DownloadType = DownloadType.Branch
            };
        }
    }

    /// <summary>
    /// State snapshot raised to listeners. DownloadType is Branch when orgId is above 0, and City
    /// otherwise, including when orgId is null.
    /// </summary>
    public class SyncCustomerStateEvent : ExtraEvent
    {
        public SyncCustomerStateEvent(LanvoBex.Mobile.Data.Enums.DownloadState downloadState, long? orgId, string regionFullPath, long downloadCount, long totalCount, float progress, string orgName, string regionName)
        {
            DownloadState = downloadState;
            DownloadType = orgId > 0 ? CustSetType.Branch : CustSetType.City;
            OrgId = orgId;
            RegionFullPath = regionFullPath;
            TotalCount = totalCount;
            Progress = progress;
            DownloadCount = downloadCount;
            OrgName = orgName;
            // CityName is filled from the region name argument, which CreateFrom takes from
            // RegionFullName.
            CityName = regionName;
        }

        public LanvoBex.Mobile.Data.Enums.DownloadState DownloadState { get; }

        public CustSetType DownloadType { get; }

        public long? OrgId { get; }

        public string RegionFullPath { get; }

        public long TotalCount { get; }

        public float Progress { get; }

        public long DownloadCount { get; }

        public bool AllRecords { get; private set; }

        public string OrgName { get; set; }

        public string CityName { get; set; }

        public static SyncCustomerStateEvent CreateFrom(CustomerDownloadRecordEntity recordEntity)
        {
            return new SyncCustomerStateEvent(
                recordEntity.DState,
                recordEntity.OrgId,
                recordEntity.RegionFullPath,
                recordEntity.DownloadCount,
                recordEntity.TotalCount,
                recordEntity.CurrentProgress,
                recordEntity.OrgName,
                recordEntity.RegionFullName);
        }

        /// <summary>
        /// Event that applies to all records. It has no organisation (so its type is City), no
        /// region, zero counts, and AllRecords set to true.
        /// </summary>
        public static SyncCustomerStateEvent All(LanvoBex.Mobile.Data.Enums.DownloadState downloadState)
        {
            return new SyncCustomerStateEvent(downloadState, default(long?), null, 0, 0, 0, null, null)
            {
                AllRecords = true
            };
        }
    }

    /// <summary>
    /// Paging cursor for a download: three nullable offsets, a has-next flag and current-page
    /// figures.
    /// </summary>
    public class OffsetIdSet
    {
        public long? Cp { get; set; }

        public long? Fb { get; set; }

        public long? Standard { get; set; }

        public bool HasNext { get; set; }

        public long CurrentPageCount { get; set; }

        public float CurrentPageProgressRatio { get; set; }

        public int CurrentPageNumber { get; set; }

        public void Reset()
        {
            // Reset sets the offsets to 0, not null.
            Cp = 0;
            Fb = 0;
            Standard = 0;
            HasNext = false;
            CurrentPageCount = 0;
            CurrentPageProgressRatio = 0;
            CurrentPageNumber = 0;
        }
    }
}
