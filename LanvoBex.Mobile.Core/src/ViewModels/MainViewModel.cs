/*
 * Backs the main tab shell. When a tab is selected, its icon switches to a variant ending in
 * "_ON", and the icon of the previous tab switches back. While the global background download
 * runs, its progress is copied into bindable properties, and one view model per tab is created
 * lazily. Sync handlers are attached only while a download is in progress and are removed when it
 * completes or fails. A successful sync then checks whether base data is due for an incremental
 * pull. Startup also checks location permission and the app version, and refreshes the token when
 * one is stored. Two photo view model bases route photo picking and path lookups through
 * delegates.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Home;
using LanvoBex.Mobile.Core.ViewModels.User;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Version;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using DownloadState = LanvoBex.Mobile.Core.DataSync.Down.DownloadState;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Holds the tab view models and the sync progress state bound by the main shell. It listens on
    /// EventBus so that LoggedIn is raised again after a login or a logout.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Appended to an icon file name to get the selected variant: "home" becomes "home_ON", and
        /// the suffix is removed again when the tab is deselected.
        /// </summary>
        private const string TAB_ICON_ON_SUFFIX = "_ON";
        /// <summary>
        /// Shell item whose PropertyChanged drives OnTabChanged. OnTabChanged reads its sections,
        /// so it must be assigned before the first tab switch.
        /// </summary>
        private ShellItem _currentItem;

        public ShellItem CurrentItem
        {
            // Setting null detaches OnTabChanged from the stored item before clearing it. A
            // non-null value gets the handler attached.
            set
            {
                if (value == null)
                {
                    //Tab切换订阅取消
                    if (_currentItem != null)
                    {
                        _currentItem.PropertyChanged -= OnTabChanged;
                    }
                }
                else
                {
                    value.PropertyChanged += OnTabChanged;
                }

                _currentItem = value;
            }
        }

        /// <summary>
        /// Reacts only to changes of ShellItem.CurrentItem. It visits every section that has a file
        /// icon: the selected one gains the suffix, and any other that carries it loses it.
        /// </summary>
        private void OnTabChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ShellItem.CurrentItem))
                return;

            foreach (ShellSection shellSection in _currentItem.Items)
            {
                if (shellSection.Icon is FileImageSource imgs)
                {
                    string imageName = imgs.File;

                    if (shellSection == _currentItem.CurrentItem)
                    {
                        // Example: the selected section with icon "bills" becomes "bills_ON".
                        shellSection.Icon = imageName + TAB_ICON_ON_SUFFIX;
                    }
                    else if (imageName.Contains(TAB_ICON_ON_SUFFIX))
                    {
                        // Replace removes every occurrence of the suffix, so "bills_ON" returns to
                        // "bills".
                        shellSection.Icon = imageName.Replace(TAB_ICON_ON_SUFFIX, "");
                    }
                }
            }
        }

        /// <summary>
        /// Each tab view model is built the first time its property is read, not in the
        /// constructor.
        /// </summary>
        private readonly Lazy<HomeViewModel> _homeViewModelLazy = new Lazy<HomeViewModel>(() => new HomeViewModel());
        private readonly Lazy<CustomerViewModel> _customerViewModelLazy = new Lazy<CustomerViewModel>(() => new CustomerViewModel());
        private readonly Lazy<BillsViewModel> _billsViewModelLazy = new Lazy<BillsViewModel>(() => new BillsViewModel());
        private readonly Lazy<MeViewModel> _merViewModelLazy = new Lazy<MeViewModel>(() => new MeViewModel());
        private double _syncProgress;
        private bool _syncCompleted;
        private bool _isNeedProgress;
        private string _progressText;

        /// <summary>
        /// Display names for download modules, used in ProgressText. Modules without an entry get
        /// an empty name.
        /// </summary>
        private readonly Dictionary<DownloadModule, string> _moduleNameC = new Dictionary<DownloadModule, string>
        {
            [DownloadModule.Product] = "产品数据",
            [DownloadModule.BaseData] = "基础数据",
            [DownloadModule.CustomerList] = "客户列表数据"
        };

        /// <summary>
        /// Runs in this order: sync subscription, location check, then startup tasks inside
        /// Proxy.Guard. The DataDownloading handler resets SyncCompleted and subscribes again, so a
        /// download started later is tracked too.
        /// </summary>
        public MainViewModel()
        {
            InitWithDataDownload();
            CheckLocation();
            Proxy.Guard(StartTasksAsync);

            //监听事件
            EventBus.Current.LoginSucceed += (_, _) => RaisePropertyChanged(nameof(LoggedIn));
            EventBus.Current.LogStatusOut += (_, _) => RaisePropertyChanged(nameof(LoggedIn));
            EventBus.Current.DataDownloading += (_, _) =>
            {
                SyncCompleted = false;
                InitWithDataDownload();
            };
        }

        public double SyncProgress
        {
            get => _syncProgress;
            set => SetProperty(ref _syncProgress, value);
        }

        public string ProgressText
        {
            get => _progressText;
            set { SetProperty(ref _progressText, value); }
        }

        public bool IsNeedProgress
        {
            get => _isNeedProgress;
            set => SetProperty(ref _isNeedProgress, value);
        }

        public bool SyncCompleted
        {
            get => _syncCompleted;
            set => SetProperty(ref _syncCompleted, value);
        }

        /// <summary>
        /// If no download is running, the view is marked complete and no handlers are attached.
        /// Otherwise the four global handlers stay attached until UnBindSyncHandler removes them.
        /// </summary>
        private void InitWithDataDownload()
        {
            if (!GlobalDataSyncHelper.Instance.IsDownloading)
            {
                SyncCompleted = true;
                return;
            }

            ProgressText = "正在同步基础和产品数据";
            GlobalDataSyncHelper.Instance.StepProgressChanged += GlobalOnStepProgressChanged;
            GlobalDataSyncHelper.Instance.Completed += GlobalSyncOnCompleted;
            GlobalDataSyncHelper.Instance.Failed += GlobalSyncOnFailed;
            GlobalDataSyncHelper.Instance.OtherErrorHandle += OtherErrorHandle;
        }

        /// <summary>
        /// Shows the progress bar when the first progress value arrives, then copies each value.
        /// </summary>
        private void OnSyncProgressChanged(object sender, ProgressEventArgs e)
        {
            if (!IsNeedProgress)
            {
                IsNeedProgress = true;
            }

            SyncProgress = e.Progress;
        }

        /// <summary>
        /// Ends the waiting state but leaves the handlers bound. The toast is shown only while the
        /// stored token still validates.
        /// </summary>
        private void OtherErrorHandle(object sender, DataSyncFailureEventArgs args)
        {
            SyncCompleted = true;

            if (TokenHelper.Validate(PreferenceService.Token))
            {
                DialogService.Toast("同步客户列表失败，请到客户模块重新下载", position: ToastPosition.Top);
            }
        }

        /// <summary>
        /// Tracks and logs the error, ends the waiting state and unbinds the handlers. It then
        /// picks one outcome: nothing for a cancellation, a network toast when offline, or a retry
        /// prompt when the sync mode is known and the user is logged in.
        /// </summary>
        private void GlobalSyncOnFailed(object sender, DataSyncFailureEventArgs args)
        {
            args.Error?.Track();
            Logger.Error("数据同步失败：({Mode}){Message}", args.IsPullFullData, args.Error?.Message);

            SyncCompleted = true;

            UnBindSyncHandler();

            //如果是取消操作，不弹解释
            if (args.Error is TaskCanceledException || (args.Error is OperationCanceledException))
            {
                return;
            }

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                DialogService.Toast("网络连接失败，请检查网络", position: ToastPosition.Top);
                return;
            }

            //判断是否已登录
            if (args.IsPullFullData != null && TokenHelper.Validate(PreferenceService.Token))
            {
                DialogService.Confirm(new ConfirmConfig
                {
                    Message = $"{HttpHelper.ConvertMessageForHttpException(args.Error)}，是否重试？",
                    CancelText = "取消",
                    OkText = "重试",
                    OnAction = confirmation =>
                    {
                        if (confirmation)
                        {
                            // Restarts the sync in the same mode. InitWithDataDownload then binds
                            // again the handlers removed above, or marks the sync complete if
                            // IsDownloading is false at that moment.
                            GlobalDataSyncHelper.Instance.ExecuteSyncBg(args.IsPullFullData.Value);
                            InitWithDataDownload();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Must mirror the four subscriptions in InitWithDataDownload. A handler left attached
        /// would keep updating this view model after the sync ends.
        /// </summary>
        private void UnBindSyncHandler()
        {
            //解绑Global的Event
            GlobalDataSyncHelper.Instance.StepProgressChanged -= GlobalOnStepProgressChanged;
            GlobalDataSyncHelper.Instance.Completed -= GlobalSyncOnCompleted;
            GlobalDataSyncHelper.Instance.Failed -= GlobalSyncOnFailed;
            GlobalDataSyncHelper.Instance.OtherErrorHandle -= OtherErrorHandle;
        }

        /// <summary>
        /// Unbinds first, then runs the increment check, which may start another download through
        /// the same helper.
        /// </summary>
        private void GlobalSyncOnCompleted(object sender, EventArgs e)
        {
            SyncCompleted = true;
            //同步完成立即解绑
            UnBindSyncHandler();

            //检查是否需要更新
            CheckIncrementBaseData();
        }

        /// <summary>
        /// Maps each download stage to a label and decides whether the numeric bar is shown. Only
        /// Downloading and InitDB carry a progress value; the other stages hide the bar, and
        /// unlisted states are ignored.
        /// </summary>
        private void GlobalOnStepProgressChanged(object sender, SyncDownEventArg e)
        {
            switch (e.State)
            {
                case DownloadState.FetchDownloadUrl:
                    OnFetchUrl(e.Module);
                    break;
                case DownloadState.Downloading:
                    OnDownloading(e.Module, e.Progress);
                    break;
                case DownloadState.Unzip:
                    OnUnzip(e.Module);
                    break;
                case DownloadState.InitDB:
                    OnInitDB(e.Module, e.Progress);
                    break;
                case DownloadState.MoveFile:
                    OnMoveFiles(e.Module);
                    break;
            }
        }

        private void OnFetchUrl(DownloadModule module)
        {
            ProgressText = $"正在获取{GetModuleName(module)}";
            IsNeedProgress = false;
        }

        private void OnDownloading(DownloadModule module, float progress)
        {
            ProgressText = $"正在下载{GetModuleName(module)}";

            if (!IsNeedProgress)
            {
                IsNeedProgress = true;
            }

            SyncProgress = progress;
        }

        private void OnUnzip(DownloadModule module)
        {
            ProgressText = $"正在解压{GetModuleName(module)}";
            IsNeedProgress = false;
        }

        private void OnInitDB(DownloadModule module, float progress)
        {
            ProgressText = $"正在解压{GetModuleName(module)}";

            if (!IsNeedProgress)
            {
                IsNeedProgress = true;
            }

            SyncProgress = progress;
        }

        private void OnMoveFiles(DownloadModule module)
        {
            ProgressText = $"正在处理图片";
            IsNeedProgress = false;
        }

        /// <summary>
        /// Returns an empty string for unmapped modules, so the label shows only the verb.
        /// </summary>
        private string GetModuleName(DownloadModule module)
        {
            if (_moduleNameC.TryGetValue(module, out var name))
                return name;

            return "";
        }

        /// <summary>
        /// Runs only for an authenticated user with internet access and a company id of at most 1.
        /// It waits in 30-second steps until any running download ends. It then queues a BaseData
        /// pull when the module has no pull record, or when its last pull is older than its
        /// interval in Constants.DataUpdateInterval.
        /// </summary>
        private async void CheckIncrementBaseData()
        {
            if (AuthorizationServices.Unauthenticated ||
                Connectivity.NetworkAccess != NetworkAccess.Internet ||
                CurrentUserCompanyId > 1)
            {
                return;
            }

            while (GlobalDataSyncHelper.Instance.IsDownloading)
            {
                //如果正在下载全量，再等30秒
                await Task.Delay(global::System.TimeSpan.FromSeconds(30));
            }

            // Modules are named by the enum member name; pull records are matched against the
            // lower-cased form.
            string[] modules =
            {
                nameof(DownloadModule.BaseData)
            };

            await Proxy.GuardAsync(async () =>
            {
                var managers = new List<SyncDownToStoreDBManager>();
                //查询下载记录
                List<PullRecordEntity> pullRecordEntities = await StoreRoom.Default
                    .GetService<PullRecordService>()
                    .GetAsync(modules);

                foreach (var module in modules)
                {
                    PullRecordEntity pullRecord = pullRecordEntities.FirstOrDefault(x =>
                        x.Module == module.ToLowerInvariant());

                    //存在，判断距上次更新是否已超过规定的更新间隔
                    if (pullRecord != null)
                    {
                        DateTime now = DateTime.Now;
                        //获取此模块的最后更新时间
                        TimeSpan? interval = now - pullRecord.LastPullTime;
                        //获取此模块规定的更新间隔
                        TimeSpan integration = Constants.DataUpdateInterval[module];
                        if (interval < integration)
                        {
                            continue;
                        }
                    }

                    // LastPullTime stays null when no record exists and is passed to the manager
                    // as null.
                    DataTransferQueryDto queryDto = new DataTransferQueryDto
                    {
                        LastPullTime = pullRecord?.LastPullTime
                    };

                    // Only BaseData has a manager. Any other name throws, and the exception is
                    // raised inside Proxy.GuardAsync.
                    SyncDownToStoreDBManager manager = module switch
                    {
                        nameof(DownloadModule.BaseData) => new SyncDownBaseDataManager(queryDto),
                        _ => throw new ArgumentOutOfRangeException(nameof(module))
                    };

                    managers.Add(manager);
                }

                // No module is due, so no download is started.
                if (managers.Count <= 0)
                    return;

                GlobalDataSyncHelper.Instance.StartDownload(managers.ToArray());
            });
        }

        public HomeViewModel HomeViewModel => _homeViewModelLazy.Value;

        public CustomerViewModel CustomerViewModel => _customerViewModelLazy.Value;

        public BillsViewModel BillsViewModel => _billsViewModelLazy.Value;

        public MeViewModel MeViewModel => _merViewModelLazy.Value;

        /// <summary>
        /// Runs the permission check on the main thread and shows a toast only when location is not
        /// granted.
        /// </summary>
        private void CheckLocation()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Proxy.Guard(async () =>
                {
                    var granded = await PermissionHelper.CheckLocationGranted(true, false);
                    if (!granded)
                    {
                        DialogService.Toast("请您开启定位权限", position: ToastPosition.Top);
                    }
                });
            });
        }

        /// <summary>
        /// CheckUpdate is not awaited, so the version check runs alongside the token work. Without
        /// a stored token nothing else runs. The loading dialog follows the forced-refresh state:
        /// it is shown at once if a forced refresh is pending and is then toggled by
        /// ForceRefreshTokenStateChanged. HadToken is checked again after the refresh, and the
        /// sign-out timer and parameter sync start only if a token is still present.
        /// </summary>
        private async Task StartTasksAsync()
        {
            CheckUpdate();

            if (!AuthorizationServices.HadToken)
                return;

            if (TokenManageService.Instance.IsForceRefreshToken)
            {
                ShowInitializeLoading();
            }

            TokenManageService.Instance.ForceRefreshTokenStateChanged += ForceRefreshTokenStateChanged;
            //登陆情况下，取token
            await TokenManageService.Instance.BeginRefreshTokenAsync(true);
            //取得token后，取消显示加载中
            HideLoading();

            //检查是否仍然登录
            if (!AuthorizationServices.HadToken)
                return;

            //开始Token过期检查
            CustomerSignService.Instance.BeginAutoSignOutTimeTask(runNow: true);
            //首次检查，同步系统参数，和日志记录
            SystemParamHelper.Instance.SyncParamFromRemote();
        }

        /// <summary>
        /// Shows the loading dialog while a forced refresh is active and hides it otherwise.
        /// </summary>
        private void ForceRefreshTokenStateChanged(bool isForceRefreshToken)
        {
            if (isForceRefreshToken)
            {
                ShowInitializeLoading();
                return;
            }

            HideLoading();
        }

        /// <summary>
        /// Both dialog helpers switch to the main thread, so they can be called from background
        /// continuations.
        /// </summary>
        private void ShowInitializeLoading()
        {
            Device.BeginInvokeOnMainThread(() => { DialogService.ShowLoading($"正在初始化..."); });
        }

        private void HideLoading()
        {
            Device.BeginInvokeOnMainThread(() => { DialogService.HideLoading(); });
        }

        /// <summary>
        /// Negation of Unauthenticated. It is raised again on the login and logout events wired in
        /// the constructor.
        /// </summary>
        public bool LoggedIn => !AuthorizationServices.Unauthenticated;

        /// <summary>
        ///     检查版本更新
        /// </summary>
        private async void CheckUpdate()
        {
            // Any error, including a failed request, is tracked and swallowed so startup
            // continues.
            try
            {
                // Every platform other than Android is reported as iOS.
                PlatformType platformType =
                    Device.RuntimePlatform == "Android" ? PlatformType.Android : PlatformType.Ios;

                var result = await this.GetService<IVersionService>().CheckUpdateAsync(
                    platformType, Constants.VersionCode);

                // The remote version is stored even when it is not newer than the installed one.
                Constants.NewVersionCode = result.Version;
                if (result.Version <= Constants.VersionCode)
                    return;

                // A newer version opens the popup only when the update is forced or set to notify
                // on every app entry. Other notify types show nothing here.
                if (result.ForceUpdate || result.NotifyType == AppVersionNotifyType.EveryTimeAfterEnterApp)
                {
                    await NavigationHelper.PushPopupAsync(new UpdatePopup(result));
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }
    }

    /// <summary>
    /// 带拍照选项的图片 ViewModel
    /// </summary>
    public abstract class OptionPhotoViewModel<Remote> : PhotoViewModel<Remote>
    {
        protected OptionPhotoViewModel()
        {
        }

        protected OptionPhotoViewModel(System.Reactive.Subjects.ISubject<LanvoBex.Mobile.Core.Rx.ViewModelLife> subject) : base(subject)
        {
        }

        public PhotoOption Option { get; set; }

        /// <summary>
        /// A new Command is built on each read. When Option is set, TakePhotoCommand receives it;
        /// otherwise TakePhotoCommandOld runs with no parameter.
        /// </summary>
        public ICommand PickPhotoCommand => new Command(() =>
        {
            if (Option != null)
            {
                TakePhotoCommand.Execute(Option);
            }
            else
            {
                TakePhotoCommandOld.Execute(null);
            }
        });
    }

    /// <summary>
    /// Fills the three abstract hooks of PhotoViewModel with delegates supplied by the caller, so a
    /// screen can adapt any remote photo type without writing a subclass.
    /// </summary>
    public class
        EasyPhotoViewModel<Remote> : OptionPhotoViewModel<Remote>
    {
        private Func<Data.Models.Customer.CustomerImageResultDto, Remote> ResultMapper { get; }

        private Func<Remote, string> ShowPath { get; }

        private Func<Remote, string> DeletePath { get; }

        /// <summary>
        /// The two path delegates map a remote item to its display path and its delete path. None
        /// of the three delegates is checked for null here.
        /// </summary>
        public EasyPhotoViewModel(Func<Data.Models.Customer.CustomerImageResultDto, Remote> resultMapper,
            Func<Remote, string> shownPath, Func<Remote, string> deletePath)
        {
            ResultMapper = resultMapper;
            ShowPath = shownPath;
            DeletePath = deletePath;
        }

        protected override Remote CreatePhotoItemFromUploadResult(Data.Models.Customer.CustomerImageResultDto uploadResult) => ResultMapper(uploadResult);

        protected override string GetRemoteDeletePath(Remote remote) => DeletePath(remote);

        protected override string GetRemoteShowPath(Remote remote) => ShowPath(remote);
    }
}
