/*
 * Backs the profile ("me") screen. It exposes login state, points figures, cache size and the
 * unread notice count for binding, plus commands that open feature pages, clear cached data,
 * upload log files and log out. The constructor subscribes to logout, notice-read and
 * sync-completed events, then starts the points, cache-size and unread-count loaders without
 * awaiting them; the event handlers rerun the same loaders so bound values stay current. Most
 * navigation commands first pass through CheckIsLogin, which opens the login page instead when
 * unauthenticated. On tablets in landscape, CurrentCheckItem marks the selected menu row, and
 * OnDetailItemBack, handed to several detail pages, resets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.User;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Achievement;
using LanvoBex.Mobile.Core.Views.Cook;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.GloalAchieved;
using LanvoBex.Mobile.Core.Views.Integral;
using LanvoBex.Mobile.Core.Views.Offline;
using LanvoBex.Mobile.Core.Views.QRCodeRecivie;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.System;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using Microsoft.IdentityModel.Tokens;
using Refit;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.DataSync.Down;
using Function = LanvoBex.Mobile.Component.Enums.MoudleDefine.Mine.Navi.Function;
using static LanvoBex.Mobile.Core.Seedwork.Msg;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    /// <summary>
    /// Implements ILandscapeControl so it can be handed to NavigationHelper.PushPageAsync as
    /// landscapeControl; LandScapePageDetail holds the page shown in the landscape detail pane.
    /// </summary>
    public class MeViewModel : ViewModelBase,ILandscapeControl
    {
        /// <summary>
        /// The points fields start at -1, which is distinct from a real zero balance. They keep
        /// that value until GetIntegralsAsync succeeds, and a failed or skipped request leaves the
        /// last value in place.
        /// </summary>
        private int remainIntegral = -1;
        private int totalIntegral = -1;
        private int consumptionIntegral = -1;
        private readonly IUserService userService;
        private readonly ICacheService _cacheService;
        private readonly ISystemService _systemService;

        /// <summary>
        /// Starts as LandscapeLayoutPage.EmptyPage rather than null, so the detail pane always has
        /// a page to bind to.
        /// </summary>
        private Page _landscapeDetailPage = LandscapeLayoutPage.EmptyPage;
        /// <summary>
        /// Resolved once when the view model is built; only ExportLogsCommand uses it.
        /// </summary>
        private readonly AmazonStorageService _amazonStorageService = DependencyService.Resolve<AmazonStorageService>();

        /// <summary>
        /// None means no menu row is highlighted.
        /// </summary>
        private MeCheckItem _currentCheckItem = MeCheckItem.None;

        /// <summary>
        /// 平板横屏的详情界面
        /// </summary>
        public Page LandScapePageDetail
        {
            get => _landscapeDetailPage;
            set => SetProperty(ref _landscapeDetailPage, value);
        }

        /// <summary>
        /// Computed on every read from the login state, so it raises no change notification by
        /// itself; OnUserLogout raises it explicitly. When logged out it returns the "ICON_AVATAR"
        /// resource name.
        /// </summary>
        public string Avatar => IsActionLogin ? ApiConstants.DefaultAvatar : "ICON_AVATAR";

        /// <summary>
        /// Reads the preference on each get and never notifies, so a change only shows after the
        /// binding re-reads it.
        /// </summary>
        public bool ShowQueryReceivableItem => PreferenceService.IsBussinessDistributor;

        /// <summary>
        /// Set in the constructor and in OnUserLogout. The auto-property setter raises no
        /// PropertyChanged, which is why OnUserLogout raises it by hand.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Getter-only, so it can be assigned only in the constructor, and only for administrators;
        /// for every other user it stays null.
        /// </summary>
        public string Role
        {
            get;
        }

        /// <summary>
        /// These setters go through SetProperty, so bindings update when a load fills them in.
        /// </summary>
        public int RemainIntegral { get => remainIntegral; set => SetProperty(ref remainIntegral, value); }
        public int TotalIntegral { get => totalIntegral; set => SetProperty(ref totalIntegral, value); }
        public int ConsumptionIntegral { get => consumptionIntegral; set => SetProperty(ref consumptionIntegral, value); }

        /// <summary>
        /// Re-evaluated from AuthorizationServices on each read; the only change notification for
        /// it is raised in OnUserLogout.
        /// </summary>
        public bool IsActionLogin => !AuthorizationServices.Unauthenticated;

        public MeCheckItem CurrentCheckItem
        {
            get => _currentCheckItem;
            set
            {
                // Outside landscape the assignment is dropped, so in portrait the value stays at
                // whatever it last held in landscape, initially None.
                if (DeviceHelper.isLandscape())
                    SetProperty(ref _currentCheckItem, value);
            }
        }

        /// <summary>
        /// Each permission flag requires a login plus a FunctionalAuthHelper grant. They are
        /// recomputed on every read with no change notification.
        /// </summary>
        public bool IsIntergalGranted => IsActionLogin && FunctionalAuthHelper.FindAuth(Component.Enums.MoudleDefine.Mine.Intergal.Function.IntergalInfo);
        /// <summary>
        /// 拜访查看
        /// </summary>
        public bool IsVisitGranted => IsActionLogin && FunctionalAuthHelper.FindAuth(Function.VisitCheck);

        /// <summary>
        /// 业绩看板
        /// </summary>
        public bool IsAchivementBoardGranted => IsActionLogin && FunctionalAuthHelper.FindAuth(Function.AchivementBorad);

        public bool IsPersonnelGranted => IsActionLogin && FunctionalAuthHelper.FindAuth(Function.PersonnelShow);

        public bool IsChefGranted => IsActionLogin && FunctionalAuthHelper.FindAuth(Function.ChefArchive);

        public FunctionalAuthHelper FunctionalAuthHelper => FunctionalAuthHelper.Instance;

        /// <summary>
        /// Awaited by RefreshCommand after points are reloaded; when it is null, that step is
        /// skipped.
        /// </summary>
        public Func<Task>? RefreshedCallback { get; set; }

        /// <summary>
        /// Filled by CalculateCacheFileAsync and null until that first finishes. CleanDataCommand
        /// does nothing while the list is null or empty.
        /// </summary>
        public List<string> CacheFiles { get; set; }

        private string _cacheFileSize;

        public string CacheFileSize
        {
            get => _cacheFileSize;

            set => SetProperty(ref _cacheFileSize, value);
        }

        private int _unreadNoticeCount;


        /// <summary>
        /// Owns listing, sizing and deleting cached files and the local database for this screen.
        /// </summary>
        private DataManageModel _dataManageModel = new DataManageModel();

        public int UnReadNoticeCount
        {
            get => _unreadNoticeCount;

            set => SetProperty(ref _unreadNoticeCount, value);
        }

        /// <summary>
        /// Like every command property here, the getter builds a new command object on each read.
        /// </summary>
        public ICommand GotoNoticeListPageCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPageAsync<NoticeListPage>(() => new NoticeListPage());
                });
            }
        }

        public ICommand CleanDataCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // With nothing listed there is nothing to clear, so no dialog appears.
                    if (CacheFiles == null || CacheFiles.Count == 0)
                    {
                        return;
                    }

                    // The generic warning is shown only when the upload queue is empty and has no
                    // failed items. Otherwise the user is warned that photos are not fully
                    // uploaded and data will be lost.
                    string alertInfo = ResourceUploadQueue.Instance.IsEmpty && ResourceUploadQueue.Instance.FailureItems.IsNullOrEmpty() ?
                                       "此操作将清除APP的缓存数据及未上传数据，请确认" : "照片未上传完成，清除缓存数据会导致数据丢失，是否继续？";

                    // The clearing steps live in CommitCallback, so nothing is deleted unless the
                    // alert's commit action fires.
                    var page = new AlertMessagePage("提示", alertInfo, true)
                    {
                        CommitCallback = async () =>
                        {
                            Logger.Info("清除缓存");
                            DialogService.ShowLoading("正在清理...", MaskType.Clear);

                            // Cached files are deleted first, then the subdirectories, then the
                            // database. CalculateCacheFileAsync then re-lists the files so
                            // CacheFiles reflects what remains.
                            await _dataManageModel.ClearCachesAsync(CacheFiles);
                            _dataManageModel.CleanSubdirectories();
                            await _dataManageModel.ClearDBAsync();
                            DialogService.HideLoading();
                            await CalculateCacheFileAsync();
                            // Written after the recalculation, so the label shows this fixed zero
                            // text whatever size was just computed.
                            CacheFileSize = "0.0Bytes";
                            // Broadcasts DataClearAction through SyncLite so other subscribers can
                            // react to the wiped data.
                            SyncLite.Instance.SendEvent(new DataClearAction());
                        }
                    };

                    await page.ShowAsync(false);
                });
            }

        }

        public ICommand ExportLogsCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    try
                    {
                        // The loading mask goes up before the directory checks. The early returns
                        // below still pass through finally, which hides it.
                        DialogService.ShowLoading("正在上传日志...");
                        // Log files are read from the logs folder under Xamarin.Essentials'
                        // AppDataDirectory.
                        var logDir = Path.Combine(FileSystem.AppDataDirectory, "logs");

                        if (!Directory.Exists(logDir))
                        {
                            return;
                        }

                        var files = Directory.GetFiles(logDir);

                        if (!files.Any())
                        {
                            return;
                        }

                        // Files are uploaded one at a time; an exception on any file stops the
                        // rest and goes to the catch block.
                        foreach (var file in files)
                        {
                            using (FileStream stream = File.OpenRead(file))
                            {
                                // The object key is the token subject, a dot, then the file name.
                                // For example, subject "u1" and file "app.log" give "u1.app.log",
                                // stored under the "logs" folder with a content type chosen from
                                // the file name.
                                await _amazonStorageService.UploadFileAsync($"{TokenHelper.GetSubject(PreferenceService.Token)}.{Path.GetFileName(file)}", stream, FileHelper.GetContentTypeByFileName(file), "logs");
                            }
                        }

                        // The mask is hidden first, and the 500 ms pause separates that from the
                        // toast or alert that follows.
                        DialogService.HideLoading();
                        await Task.Delay(500);
                        DialogService.Toast($"日志上传成功");
                    }
                    catch (Exception ex)
                    {
                        ex.Track();
                        DialogService.HideLoading();
                        await Task.Delay(500);
                        await DialogService.AlertAsync($"日志上传失败，请稍后重试...");
                    }
                    finally
                    {
                        // Runs on every exit path, including the early returns, so the mask is
                        // never left on screen.
                        DialogService.HideLoading();
                    }
                });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // Points are awaited first. The unread count is started but not awaited, so
                    // the callback and the profile-refreshed event can run before it finishes.
                    await GetIntegralsAsync();
                    GetUnreadNoticeAsync();

                    if (RefreshedCallback != null)
                        await RefreshedCallback.Invoke();

                    EventBus.Current.SendProfileRefreshed(this);

                    // Clearing IsBusy last ends the busy state only after the callback and event
                    // have run.
                    IsBusy = false;
                });
            }
        }

        public ICommand IntegralGiveCommand
        {
            get
            {
                return new Command((async) =>
                {
                    // Only shows a "not available yet" toast; no integral transfer happens.
                    DialogService.Toast("暂未开放，正在建设中，敬请期待");
                });
            }
        }

        public ICommand GoToIntegralMallCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // CheckIsLogin has already pushed the login page when it returns false, so the
                    // command simply stops.
                    if (!await CheckIsLogin()) return;

                    await NavigationHelper.PushPageAsync<IntegralMallPage>(() => new IntegralMallPage());
                });
            }
        }

        /// <summary>
        /// Assigned in the constructor rather than inline because a field initializer cannot
        /// reference the instance field httpClientHandlerLz.
        /// </summary>
        private Lazy<HttpClient> httpClientLz;

        private Lazy<HttpClientHandler> httpClientHandlerLz = new Lazy<HttpClientHandler>(() =>
        {
            // Auto-redirect is off, so 301 and 302 responses reach
            // GetCookiesFromSecretAndRealUriAsync instead of being followed by the handler.
            return new HttpClientHandler { AllowAutoRedirect = false };
        });

        /// <summary>
        /// A 301 recurses on its Location header. A 302 returns the target address with the cookies
        /// the shared handler holds for the requested uri. Any other status returns (null, null).
        /// </summary>
        private async Task<(Uri uri, CookieCollection cookies)> GetCookiesFromSecretAndRealUriAsync(Uri uri)
        {
            var res = await httpClientLz.Value.GetAsync(uri);
            if (res.StatusCode == HttpStatusCode.Moved)
            {
                return await GetCookiesFromSecretAndRealUriAsync(res.Headers.Location);
            }
            else if (res.StatusCode == HttpStatusCode.Found)
            {
                Uri location;
                // The handler is a single lazy instance, so its CookieContainer keeps cookies from
                // every earlier request made through httpClientLz.
                var cookies = httpClientHandlerLz.Value.CookieContainer.GetCookies(uri);
                if (!res.Headers.Location.IsAbsoluteUri)
                {
                    var locationUriStr = $"{uri.Scheme}://{uri.Host}{res.Headers.Location.OriginalString}";
                    if (cookies != null && cookies.Count == 1)
                    {
                        locationUriStr += ";" + cookies[0].Name + "=" + cookies[0].Value;
                    }
                    // The TryCreate result is not checked; if parsing fails, location is null in
                    // the returned tuple.
                    Uri.TryCreate(locationUriStr, UriKind.RelativeOrAbsolute, out location);
                }
                else
                {
                    location = res.Headers.Location;
                }
                return (location, cookies);
            }

            return (null, null);
        }


        public ICommand GotoUploadDataCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPageAsync<DataBeUploadListPage>(() => new DataBeUploadListPage());
                });
            }
        }


        public ICommand QueryReceivableCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    // Set before the push so the row is highlighted while the page opens;
                    // OnDetailItemBack clears it again.
                    CurrentCheckItem = MeCheckItem.ReceiveCheck;
                    await NavigationHelper.PushPageAsync<QueryReceivablePage>(() => new QueryReceivablePage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }

        public ICommand HeadClickCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Only acts when logged out. It clears the cache service and opens the login
                    // page; tapping while logged in does nothing.
                    if (!IsActionLogin)
                    {
                        _cacheService.Clear();
                        await NavigationHelper.PushPageAsync<LoginPage>(new LoginPage(false));
                    }
                });
            }
        }


        public ICommand GoToIntegralDetailCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<IntegralDetailPage>(() => new IntegralDetailPage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }

        public ICommand GoToIntegralRuleCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    // Passes null where other detail pages get OnDetailItemBack, and sets no
                    // CurrentCheckItem.
                    await NavigationHelper.PushPageAsync<IntegralRulePage>(() => new IntegralRulePage(null), landscapeControl: this);
                });
            }
        }

        /// <summary>
        /// 查看个人信息
        /// </summary>
        public ICommand GoToPersonalInfoCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    CurrentCheckItem = MeCheckItem.UserInfo;
                    await NavigationHelper.PushPageAsync(() => new PersonalInfoPage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }


        public ICommand GotoChefListCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<ChefListPage>(() => new ChefListPage(), landscapeControl: this);
                });
            }
        }

        /// <summary>
        /// 版本信息
        /// </summary>
        public ICommand GoToVersionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Version and about pages need no login, so they skip CheckIsLogin.
                    CurrentCheckItem = MeCheckItem.VersionInfo;
                    await NavigationHelper.PushPageAsync(() => new VersionPage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }

        /// <summary>
        /// 关于我们
        /// </summary>
        public ICommand GoToAboutCommand
        {
            get
            {
                return new Command(async () =>
                {
                    CurrentCheckItem = MeCheckItem.AboutUs;
                    await NavigationHelper.PushPageAsync(() => new AboutPage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }

        public ICommand LocationLogCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync(() => new LocationLogPage(), landscapeControl: this);
                });
            }
        }

        /// <summary>
        /// 拜访查看
        /// </summary>
        public ICommand QueryVisitListCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;

                    CurrentCheckItem = MeCheckItem.VisitCheck;
                    await NavigationHelper.PushPageAsync(() => new AllCustomerVisitActivePage(OnDetailItemBack), landscapeControl: this);
                });
            }
        }

        public ICommand GoToCustomerDownLoadCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // This command and GotoPreferencesCommand test IsActionLogin directly, so a
                    // logged-out tap returns silently instead of showing the login page.
                    if (!IsActionLogin) return;
                    CurrentCheckItem = MeCheckItem.CustomerDownLoad;
                    await NavigationHelper.PushPageAsync<CustomerDownLoadMainPage>(() => new CustomerDownLoadMainPage());
                });
            }
        }


        /// <summary>
        /// 首选项设置
        /// </summary>
        public ICommand GotoPreferencesCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!IsActionLogin) return;
                    CurrentCheckItem = MeCheckItem.Preference;
                    await NavigationHelper.PushPageAsync(() => new PreferencesPage(), landscapeControl: this);

                });
            }
        }

        public ICommand GotoPersonnelExhibitionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<PersonnelExhibitionListPage>(() => new PersonnelExhibitionListPage());

                });
            }
        }


        public ICommand GotoRecivedQRCodeCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<AllQRCodeReceivedPage>(() => new AllQRCodeReceivedPage());
                });
            }
        }

        public ICommand GotoGoalAchievedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<CustomerTerminalAchievedPage>(() => new CustomerTerminalAchievedPage());
                });
            }
        }


        public ICommand LogoutCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // Declining the confirmation returns before anything is cleared.
                    if (!await DialogService.ConfirmAsync("是否退出登录？", "退出登录", "是", "否"))
                    {
                        return;
                    }
                    // The cache service is cleared before AuthorizationServices.Logout runs.
                    _cacheService.Clear();
                    AuthorizationServices.Logout(true, true, true);
                });
            }
        }

        public ICommand GotoBoardCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (!await CheckIsLogin()) return;
                    await NavigationHelper.PushPageAsync<AchivementBoardPage>(() => new AchivementBoardPage(), landscapeControl: this);
                });
            }
        }


        public MeViewModel()
        {
            // The HttpClient is created lazily on first use and shares the single lazy handler, so
            // cookies carry across requests.
            httpClientLz = new Lazy<HttpClient>(() => new HttpClient(httpClientHandlerLz.Value));
            // Subscribes to logout, notice-read and sync-completed events. OnUserLogout later
            // removes the notice and sync subscriptions.
            EventBus.Current.LogStatusOut += OnUserLogout;
            MessagingCenter.Instance.Subscribe<NoticeRead>(this, "Msg.NoticeRead", OnNoticeRead);
            SyncLite.Instance.AddEvent<SyncCompletedArg>(OnDataSynced);
            userService = GetService<IUserService>();
            _cacheService = DependencyService.Resolve<ICacheService>();
            _systemService = GetService<ISystemService>();
            // Evaluated once here; afterwards only OnUserLogout changes Name.
            Name = IsActionLogin ? CurrentName : Resource.NotLogin;

            if (PreferenceService.IsAdmin)
            {
                Role = "系统管理员";
            }

            // The three loaders are started without awaiting, so they run concurrently and the
            // constructor returns before any of them finishes.
            GetIntegralsAsync();
            CalculateCacheFileAsync();
            GetUnreadNoticeAsync();
        }

        /// <summary>
        /// Returns false after pushing the login page when unauthenticated, and true otherwise
        /// without navigating.
        /// </summary>
        private async Task<bool> CheckIsLogin()
        {
            if (!IsActionLogin)
            {
                await NavigationHelper.PushPageAsync<LoginPage>(new LoginPage(false));
                return false;
            }
            return true;
        }

        private void OnNoticeRead(object sender)
        {
            // Reloads the count whenever a "Msg.NoticeRead" message arrives.
            GetUnreadNoticeAsync();
        }

        private void OnDataSynced(SyncCompletedArg arg)
        {
            // Only a full sync recalculates cache size; other sync types are ignored.
            if (arg.SyncType == SyncType.ALL)
            {
                CalculateCacheFileAsync();
            }
        }

        private void OnUserLogout(object sender, EventArgs e)
        {
            // Unsubscribes first, then resets Name and raises notifications for the computed
            // IsActionLogin and Avatar plus Name, whose setter does not notify.
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(OnDataSynced);
            Name = Resource.NotLogin;
            MessagingCenter.Instance.Unsubscribe<NoticeRead>(this, "Msg.NoticeRead");
            RaisePropertyChanged(nameof(IsActionLogin));
            RaisePropertyChanged(nameof(Name));
            RaisePropertyChanged(nameof(Avatar));
        }

        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();
            // Resets the highlighted row after the base handling. In portrait the CurrentCheckItem
            // setter ignores the assignment.
            CurrentCheckItem = MeCheckItem.None;
        }

        private async Task GetIntegralsAsync()
        {
            // When logged out no request is sent, so the points keep their current values, -1
            // before any load.
            if (!IsActionLogin) return;

            try
            {
                MemberIntegralDto memberIntegral = await userService.GetMemberIntegralAsync();
                RemainIntegral = memberIntegral.RemainIntegral;
                TotalIntegral = memberIntegral.TotalIntegral;
                ConsumptionIntegral = memberIntegral.ConsumptionIntegral;

            }
            catch (Exception ex)
            {
                // Any failure is tracked and leaves all three points values unchanged.
                ex.Track();
                if (ex is ApiException)
                {

                    var exs = ex as ApiException;
                    var code = exs.StatusCode;
                }
            }
        }

        private async Task CalculateCacheFileAsync()
        {
            try
            {
                // CacheFiles is set before CacheFileSize, so the clear command sees the new list
                // by the time the size label updates. Exceptions propagate to the caller.
                CacheFile cacheFile = await _dataManageModel.GetAllCacheFilesAsync();

                CacheFiles = cacheFile.FilePaths;

                CacheFileSize = DataManageModel.FormatFileSize(cacheFile.Size);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private async Task GetUnreadNoticeAsync()
        {
            // Queries with an empty NoticeQueryDto, passes the base class's
            // RequestCancellationTokenSource token, and wraps the call in
            // IgnoreExceptionAsync(true).
            UnReadNoticeCount = await _systemService.GetNoticeUnreadCountAsync(new NoticeQueryDto(), RequestCancellationTokenSource.Token)
                                                    .IgnoreExceptionAsync(true);
        }
    }
}
