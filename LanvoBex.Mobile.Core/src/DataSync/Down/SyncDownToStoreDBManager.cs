/*
 * Downloads one module's sync package and loads its JSON files into the local store database
 * through overrides of BaseSyncDownManager's hooks. GetDownloadUrlAsync returns the package URL
 * with the PullTime and IsWhole header values and the query sent, which match the later hooks'
 * parameters. OnArchivesFilesAsync matches each file to a registered service by entity type name,
 * and the service writes the rows inside one transaction. Every step reports through SendEvent,
 * which raises the raw step event and then a weighted overall progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using LanvoBex.Mobile.Core.Services;
using System.Text.RegularExpressions;
using System.Net;
using System.Security.Authentication;
using Refit;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public abstract class SyncDownToStoreDBManager : BaseSyncDownManager
    {
        private readonly DownloadModule _module;
        /// <summary>
        /// Subclass constructors fill this through RegisterService, and each file is offered to
        /// these services in registration order.
        /// </summary>
        private readonly List<IBaseService> _services = new List<IBaseService>();
        private readonly Lazy<JsonSerializer> _jsonSerializerLazy = new Lazy<JsonSerializer>(() => new JsonSerializer());

        protected SyncDownToStoreDBManager(DownloadModule downloadModule)
        {
            _module = downloadModule;
        }

        /// <summary>
        /// When this is null, a new empty DataTransferQueryDto is sent.
        /// </summary>
        public DataTransferQueryDto QueryParam { get; set; }

        /// <summary>
        /// Resolves the instance from StoreRoom.Default once, at registration.
        /// </summary>
        protected void RegisterService<TService>() where TService : IBaseService => _services.Add(StoreRoom.Default.GetService<TService>());

        protected override Task PostProcessAsync(string filePath, DateTime? pullTime, bool isFull, object queryParamater, CancellationToken cancellationToken)
        {
            Logger.Info("同步数据下载完成, 模块：{Module}", _module);
            return base.PostProcessAsync(filePath, pullTime, isFull, queryParamater, cancellationToken);
        }
        /// <summary>
        /// Carries the weighted overall progress from SendSummaryEvent, while DownStepHandler gets
        /// each raw step event.
        /// </summary>
        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;

        public event EventHandler<SyncDownEventArg> DownStepHandler;

        protected override void Progress(long write, long total)
        {
            // For example, 512 of 2048 bytes gives 0.25; float division makes a zero total yield
            // NaN or infinity, not an exception.
            var progress = write * 1f / total;
            SendEvent(SyncDownEventArg.Downloading(_module, progress));
        }

        protected override async Task<Tuple<string, DateTime?, bool, object>> GetDownloadUrlAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                SendEvent(SyncDownEventArg.FetchUrl(_module));
                var client = RequestApiManager.Current.GetApiClient<IDataTransferApi>();
                var query = QueryParam ?? new DataTransferQueryDto();
                ApiResponse<string> response;
                // Only the Activity module uses the overload that also passes "v2".
                if (_module == DownloadModule.Activity)
                {
                    response = await client.GetAsync("v2", _module, query, cancellationToken);
                }
                else
                {
                    response = await client.GetAsync(_module, query, cancellationToken);
                }
                // On a non-success status Refit throws ApiException here, which the first catch
                // handles.
                await response.EnsureSuccessStatusCodeAsync();
                DateTime? pullTime = null;
                // Stays true, meaning a full load, when IsWhole is missing or empty.
                bool isFull = true;
                if (response.Headers.TryGetValues("PullTime", out var pullValues))
                {
                    var pl = pullValues.FirstOrDefault();
                    if (!string.IsNullOrEmpty(pl))
                    {
                        // A malformed value here or in IsWhole throws FormatException, which the
                        // last catch wraps in SyncException.
                        pullTime = DateTime.Parse(pl);
                    }
                }
                if (response.Headers.TryGetValues("IsWhole", out var isWhole))
                {
                    var isf = isWhole.FirstOrDefault();
                    if (!string.IsNullOrEmpty(isf))
                    {
                        isFull = bool.Parse(isf);
                    }
                }
                Logger.Info("获取下载地址成功({Module})，地址：{Url}", _module, response.Content);
                return new Tuple<string, DateTime?, bool, object>(response.Content, pullTime, isFull, query);
            }
            catch (ApiException refitEx)
            {
                if (refitEx.StatusCode == HttpStatusCode.Unauthorized) 
                { 
                    // An exception thrown from a catch block skips the sibling catches below, so
                    // this one stays unwrapped.
                    throw new AuthenticationException(refitEx.Message); // 授权异常
                }
                throw ApiResponseHelper.GenerateException(refitEx);
            }
            catch (AuthenticationException)
            {
                // This clause sits before the general catch so that authentication failures raised
                // in the try are not wrapped in SyncException.
                throw;
            }
            catch (Exception e)
            {
                throw new SyncException($"获取下载地址失败({_module})：{e.GetPromptMessage()}", e);
            }
        }

        protected override async Task DeleteRemoteFileAsync(string url, bool isFull, CancellationToken cancellationToken = default)
        {
            try
            {
                // Full packages are left on the server for group users.
                if (isFull && PreferenceService.IsGroupUser) return;
                // The file name is the last path segment, so /files/abc.zip gives abc.zip; a
                // relative URL makes Uri throw into the catch.
                var fileName = new Uri(url).Segments.LastOrDefault();
                if (string.IsNullOrEmpty(fileName)) return;
                var client = RequestApiManager.Current.GetApiClient<IDataTransferApi>();
                await client.DeleteAsync(fileName, cancellationToken);
            }
            catch (Exception e)
            {
                // Failures are only tracked, so a failed remote delete never fails the sync.
                e.Track();
            }
        }

        protected virtual Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken) => Task.CompletedTask;

        /// <summary>
        /// Per-file InitDB progress comes from the callback that OnArchivesFilesAsync invokes.
        /// </summary>
        protected override async Task OnProcessArchiveAsync(string[] files, string[] directories, DateTime? pullTime, bool isFull, object queryParamater, CancellationToken cancellationToken)
        {
            await OnArchivesFilesAsync(files, (progress, file) =>
            {
                SendEvent(SyncDownEventArg.InitDB(_module, progress));
            }, pullTime, isFull, queryParamater, cancellationToken);
        }

        protected override void OnUnzip()
        {
            SendEvent(SyncDownEventArg.Unzip(_module));
        }

        /// <summary>
        /// Step weights sum to 1.0, and a state missing from this table raises no overall progress
        /// event.
        /// </summary>
        private static readonly Dictionary<DownloadState, float> _stateProgressCollection = new Dictionary<DownloadState, float>()
        {
            [DownloadState.FetchDownloadUrl] = 0.1f,
            [DownloadState.Downloading] = 0.3f,
            [DownloadState.Unzip] = 0.2f,
            [DownloadState.InitDB] = 0.3f,
            [DownloadState.MoveFile] = 0.1f,
        };

        private void SendEvent(SyncDownEventArg arg)
        {
            DownStepHandler?.Invoke(this, arg);
            SendSummaryEvent(arg);
        }

        private void SendSummaryEvent(SyncDownEventArg arg)
        {
            if (_stateProgressCollection.TryGetValue(arg.State, out var statePercent))
            {
                // For example, if FetchDownloadUrl and Downloading are the table states valued
                // below Unzip, Unzip at 0.5 gives 0.1 + 0.3 + 0.2 × 0.5 = 0.5.
                var overallProgress = FetchUpStepProgress(arg.State) + statePercent * arg.Progress;
                SyncProgressChanged?.Invoke(this, new ProgressEventArgs(overallProgress));
            }
        }

        /// <summary>
        /// Sums the weights of table states valued from 1 up to one below currentState; a state
        /// valued 0 is never counted.
        /// </summary>
        private float FetchUpStepProgress(DownloadState currentState)
        {
            float progress = 0;
            currentState -= 1;
            while (currentState > 0)
            {
                if (_stateProgressCollection.TryGetValue(currentState, out var statePercent))
                {
                    progress += statePercent;
                }
                currentState -= 1;
            }
            return progress;
        }

        /// <summary>
        /// Every failure inside is tracked and rethrown; the local files are deleted only when
        /// loading succeeded.
        /// </summary>
        private async Task OnArchivesFilesAsync(string[] files, Action<float, string> progressAction, DateTime? pullTime, bool isFull, object queryParamater, CancellationToken cancellationToken = default)
        {
            Logger.Info("模块：{Module}开始处理下载文件", _module);
            // Runs only for full loads, before the transaction and outside it.
            if (isFull)
            {
                await BeforeSaveAsync(files, cancellationToken);
            }
            Logger.Info($"模块：{_module} {(isFull ? "全量" : "增量")}数据开始处理");
            try
            {
                await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
                {
                    for (int index = 0; index < files.Length; index++)
                    {
                        var file = files[index];
                        foreach (var service in _services)
                        {
                            var types = service.GetType().GenericTypeArguments;
                            var type = service.GetType();
                            // Walks up the base types until one has generic arguments, so a
                            // non-generic subclass of a generic service still exposes its entity
                            // types; if none is found, types ends empty and the service matches
                            // nothing.
                            while (type != typeof(object) && (types == null || types.Length == 0))
                            {
                                type = type.BaseType;
                                types = type.GenericTypeArguments;
                            }

                            foreach (var desType in types)
                            {
                                var fileName = Path.GetFileNameWithoutExtension(file);
                                // Files whose names start with an underscore are never loaded.
                                if (fileName.StartsWith("_", StringComparison.OrdinalIgnoreCase)) continue;

                                var _fileName = fileName;
                                // Split files such as SaleOrder.2.json map to SaleOrder; a dotted
                                // name without a .digits part leaves an empty name.
                                if (fileName.Contains(".")) 
                                {
                                    _fileName = Regex.Match(fileName, @"(.*?)\.(\d+)").Groups[1].Value;
                                }
                                // A file matches when the type name ends in Entity and its text
                                // before the first Entity equals the file name, ignoring case, so
                                // saleorder.json matches SaleOrderEntity.
                                if (desType.Name.EndsWith("Entity") && string.Equals(_fileName, desType.Name.Substring(0, desType.Name.IndexOf("Entity", StringComparison.OrdinalIgnoreCase) - 0), StringComparison.OrdinalIgnoreCase))
                                {
                                    var items = ProcessFile(desType, file);
                                    // Progress counts files, not types: the third of four files
                                    // reports 0.75, once per match, and a file that matches
                                    // nothing reports nothing.
                                    var progress = (1f * index + 1) / files.Length;
                                    progressAction?.Invoke(progress, _fileName);
                                    // Cancellation throws here, so the transaction rolls back
                                    // and nothing is committed.
                                    cancellationToken.ThrowIfCancellationRequested();
                                    {
                                        // All services write through the transaction's connection,
                                        // so they share its commit or rollback.
                                        service.Initialize(conn, items, queryParamater, isFull, cancellationToken);
                                    }
                                }
                            }
                        }
                    }
                });
                // The pull time is stored only after the transaction completes and only when the
                // server sent one, so a failed load keeps the previous pull time.
                if (pullTime.HasValue)
                {
                    await StoreRoom.Default.GetService<PullRecordService>().SetLastPullTimeAsync(_module, pullTime.Value);
                }
            }
            catch (Exception e)
            {
                e.Track();
                throw;
            }
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Lists a directory's own files first, then recurses depth-first into each subdirectory.
        /// </summary>
        private List<string> GetAllFilesFromDir(string dir)
        {
            List<string> result = new List<string>();
            result.AddRange(Directory.GetFiles(dir));
            foreach (var directory in Directory.GetDirectories(dir).ToArray())
            {
                result.AddRange(GetAllFilesFromDir(directory));
            }
            return result;
        }

        public virtual string ImagePath => Constants.LocalImagesPath;

        protected virtual Task BeforeSaveDB() => Task.CompletedTask;

        private IEnumerable<object> ProcessFile(Type desType, string filePath)
        {
            try
            {
                var count = 0;
                // Polls every 100 ms and returns an empty list after the sixth missing check,
                // which is about 600 ms of blocking sleep.
                do
                {
                    if (File.Exists(filePath))
                    {
                        break;
                    }
                    Thread.Sleep(100);
                    count++;
                    if (count > 5)
                    {
                        return new List<object>();
                    }
                } while (true);
                using var fs = File.OpenRead(filePath);
                using var reader = new JsonTextReader(new StreamReader(fs));
                // The file must hold a JSON array of desType.
                var listType = typeof(List<>).MakeGenericType(new[] { desType });
                var result = (IEnumerable<object>)_jsonSerializerLazy.Value.Deserialize(reader, listType);
                return result;
            }
            catch (Exception e)
            {
                // A read or parse failure is tracked and yields an empty list, so that file loads
                // zero rows instead of aborting the transaction.
                e.Track();
            }
            return new List<object>();
        }

        protected override Task OnCompleted(bool isFull)
        {
            // ClearDownloadTemps has an empty body, so this thread-pool task does no further work.
            return Task.Run(ClearDownloadTemps);
        }

        private void ClearDownloadTemps()
        {
        }
    }
}
