/*
 * Backs the preferences screen. The constructor reads the size of the per-user database file and
 * the last pull times for base and product data, and fills the home function list. Commands toggle
 * stored switches, zip the database or cached images and hand the archive to the system share
 * sheet, clear order drafts, and start a background data sync. A started or reset sync subscribes
 * HandleDataDownloadCompleted to the global helper's Completed event. That handler unsubscribes
 * itself, then refreshes the pull times, clears the cache and pulls parameters again.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Input;
    using DataSync.Down;
    using Helpers;
    using Models.User;
    using Seedwork;
    using Service.Interfaces;
    using Services;
    using Stores;
    using Stores.Entity;
    using Stores.Service;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using System.Collections.Generic;
    using Service.Core;
    using Service.Apis;
    using Views;

    public class PreferencesViewModel : ViewModelBase
    {
        private readonly ISettingService _settingService;
        private static readonly string[] Suffixes = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
        /// <summary>
        /// The initial value comes from the stored preference under the property's own name, false
        /// if unset; ChangeCommand writes back under the same key.
        /// </summary>
        private bool _saveCapturedPhotoToAlbum = Preferences.Get(nameof(SaveCapturedPhotoToAlbum), false);
        private string _fileSize = "0 KB";
        private readonly IFileApi _fileService = RequestApiManager.Current.GetApiClient<IFileApi>();

        public ObservableRangeCollection<HomeFuncShowOrHiddleViewModel> HomeFunctionCollection { get; set; } = new ObservableRangeCollection<HomeFuncShowOrHiddleViewModel>();

        public PreferencesViewModel()
        {
            _settingService = DependencyService.Get<ISettingService>();

            var dbPath = App.GetDatabasePath(PreferenceService.UserId);
            // With no database file for this user, the constructor stops here: DatabaseSize stays
            // "0 KB", no pull times load and HomeFunctionCollection stays empty.
            if (!File.Exists(dbPath))
            {
                return;
            }

            var fileInfo = new FileInfo(dbPath);
            DatabaseSize = DataManageModel.FormatFileSize(fileInfo.Length);

            LoadLastPullTime();

            var data = new List<HomeFuncShowOrHiddleViewModel>()
            {
                new HomeFuncShowOrHiddleViewModel(){ FunctionName = "我的积分",  IsShow = true, FunctionCode= "1"},
                new HomeFuncShowOrHiddleViewModel(){ FunctionName = "我的薪酬",  IsShow = true, FunctionCode= "1"},
                new HomeFuncShowOrHiddleViewModel(){ FunctionName = "我的客户统计",  IsShow = true, FunctionCode= "1",IsLast =true},
            };
            // The three entries are fixed here, and only the last is flagged IsLast.
            HomeFunctionCollection.AddRange(data,NotifyCollectionChangedAction.Add);
        }

        public bool SaveCapturedPhotoToAlbum
        {
            get => _saveCapturedPhotoToAlbum;
            set => this.SetProperty(ref _saveCapturedPhotoToAlbum, value);
        }

        /// <summary>
        /// Read from the setting service on each access and has no backing field, so a change must
        /// be announced by hand, as SwitchRedpackSoundCommand does.
        /// </summary>
        public bool IsRedPackSoundOpen => _settingService.IsRedPackVoiceOpen();

        private string[] Files { get; set; }

        private string _databaseSize = "0 KB";

        public string DatabaseSize
        {
            get => _databaseSize;
            set => this.SetProperty(ref _databaseSize, value);
        }

        /// <summary>
        /// Lists both image directories again on every read and does not raise change
        /// notifications.
        /// </summary>
        public int ImagesCount => GetCachedImages().Count();

        public ICommand ChangeCommand
        {
            get
            {
                return new Command(() =>
                {
                    SaveCapturedPhotoToAlbum = !SaveCapturedPhotoToAlbum;
                    // Flipping the property first raises its change notification; then the new
                    // value is stored so the next PreferencesViewModel starts from it.
                    Preferences.Set(nameof(SaveCapturedPhotoToAlbum), SaveCapturedPhotoToAlbum);
                });
            }
        }

        public ICommand LoginManageCommand
        {
            get
            {
                return new AsyncCommand(() => NavigationHelper.PushPageAsync(new Views.Security.LoginManagePage()));
            }
        }

        public ICommand UploadDataCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    try
                    {
                        var dbPath = App.GetDatabasePath(PreferenceService.UserId);
                        if (!File.Exists(dbPath))
                        {
                            return;
                        }

                        // 压缩数据到本地
                        var archiveFile = DataManageModel.GetArchivePath("data");

                        using (var stream = new FileStream(archiveFile, FileMode.Create, FileAccess.Write))
                        {
                            // leaveOpen is true so disposing the archive writes its closing zip
                            // records into the stream, which is then flushed while still open.
                            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                            {
                                archive.CreateEntryFromFile(dbPath, Path.GetFileName(dbPath));
                            }

                            await stream.FlushAsync();
                            stream.Close();
                        }

                        // Sharing happens only after the file stream is closed, so the shared zip
                        // is complete; any failure in zipping or sharing is tracked, not rethrown.
                        await Share.RequestAsync(new ShareFileRequest(new ShareFile(archiveFile, "application/zip")));
                    }
                    catch (System.Exception ex)
                    {
                        ex.Track();
                    }
                });
            }
        }

        public ICommand GotoLocalImagePageCommand
        {
            get
            {
                return new AsyncCommand(async () => await NavigationHelper.PushPageAsync(() => new Views.User.LocalImagePage()));
            }
        }

        public ICommand ExportDataCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    try
                    {
                        var cachesImagePath = FileSystem.AppDataDirectory + "/offline/";

                        // Only this directory is checked; if it is missing, nothing is exported,
                        // even when the offline image folder has files.
                        if (!Directory.Exists(Constants.LocalImagesPath))
                        {
                            return;
                        }

                        // 压缩图片到本地
                        var files = GetCachedImages();

                        if (!files.Any())
                        {
                            return;
                        }

                        var archiveFile = DataManageModel.GetArchivePath("images");

                        using (var stream = new FileStream(archiveFile, FileMode.Create, FileAccess.Write))
                        {
                            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                            {
                                foreach (var file in files)
                                {
                                    // Entry names drop the length of the offline prefix, so
                                    // AppDataDirectory + "/offline/0/imgs/a.jpg" is stored as
                                    // "0/imgs/a.jpg".
                                    archive.CreateEntryFromFile(file, file.Substring(cachesImagePath.Length,
                                        file.Length - cachesImagePath.Length));
                                }
                            }

                            await stream.FlushAsync();
                            stream.Close();
                        }

                        await Share.RequestAsync(new ShareFileRequest(new ShareFile(archiveFile, "application/zip")));
                    }
                    catch (System.Exception ex)
                    {
                        ex.Track();
                    }
                });
            }
        }

        public ICommand SwitchRedpackSoundCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Writes the negation of the current stored value, then raises the change
                    // because the property is computed.
                    _settingService.SetRedPackVoiceOpen(!IsRedPackSoundOpen);
                    RaisePropertyChanged(nameof(IsRedPackSoundOpen));
                });
            }
        }

        public ICommand UpdateDataCommand
        {
            get
            {
                return new Command(
                    () =>
                    {
                        // Only one download may run at a time; a second request just shows a
                        // toast.
                        if (GlobalDataSyncHelper.Instance.IsDownloading)
                        {
                            DialogService.Toast("正在进行其他下载任务，请稍后再试");
                            return;
                        }

                        // Subscribing before starting the sync means the handler is attached
                        // before the sync can report completion; the handler removes itself, so
                        // each started sync calls it once.
                        GlobalDataSyncHelper.Instance.Completed += HandleDataDownloadCompleted;

                        GlobalDataSyncHelper.Instance.ExecuteSyncBg();
                        EventBus.Current.SendDataDownloading();

                        GobackCommand.Execute(null);
                    });
            }
        }

        public ICommand ResetDataCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    if (GlobalDataSyncHelper.Instance.IsDownloading)
                    {
                        DialogService.Toast("正在进行其他下载任务，请稍后再试");
                        return;
                    }

                    // The sync starts only from CommitCallback, after the user confirms the
                    // warning that all base data will be deleted and downloaded again.
                    await new Controls.AlertMessagePage("提示", "此操作将会删除所有基础数据并重新下载，是否继续？", true)
                    {
                        CommitCallback = () =>
                        {
                            GlobalDataSyncHelper.Instance.Completed += HandleDataDownloadCompleted;

                            // Same sequence as UpdateDataCommand, except the sync is started with
                            // true.
                            GlobalDataSyncHelper.Instance.ExecuteSyncBg(true);
                            EventBus.Current.SendDataDownloading();

                            GobackCommand.Execute(null);
                        }
                    }.ShowAsync(false);
                });
            }
        }

        public ICommand GotoLogsPageCommand
        {
            get
            {
                return new AsyncCommand(async () => await NavigationHelper.PushPageAsync(() => new Views.User.LogsListPage()));
            }
        }

        public ICommand ClearDraftsCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // 清除草稿
                    var service = DependencyService.Resolve<ILocalDataService>();

                    // The always-true predicate removes every draft header row and then every
                    // draft detail row.
                    await service.DeleteAsync<SedoOrderDraftEntity>(t => true);
                    await service.DeleteAsync<SedoOrderDraftDetailEntity>(t => true);
                    DialogService.Toast("草稿清除成功");
                });
            }
        }

        public ICommand HomeFunctionSetCommand
        {
            get
            {
                return new AsyncCommand<HomeFuncShowOrHiddleViewModel>(async (HomeFuncShowOrHiddleViewModel itemModel) =>
                {
                    // Only the in-memory flag is flipped; this command stores nothing.
                    itemModel.IsShow = !itemModel.IsShow;
                });
            }
        }


        public bool IsDebug => GlobalSettings.DebugMode;

        /// <summary>
        /// Plain auto-property, so setting it raises no change notification.
        /// </summary>
        public bool ShowDebugView { get; set; }

        private DateTime? _baseDataUpdateTime;

        public DateTime? BaseDataUpdateTime
        {
            get => _baseDataUpdateTime;
            set => this.SetProperty(ref _baseDataUpdateTime, value);
        }

        private DateTime? _productDataUpdateTime;

        public DateTime? ProductDataUpdateTime
        {
            get => _productDataUpdateTime;
            set => this.SetProperty(ref _productDataUpdateTime, value);
        }

        /// <summary>
        /// async void, so callers cannot await it; any error, including a module missing from the
        /// result, is caught and tracked here.
        /// </summary>
        private async void LoadLastPullTime()
        {
            var moduleNames = new string[]
            {
                DownloadModule.BaseData,
                DownloadModule.Product
            };

            try
            {
                // The result is indexed by module name, one entry each for base data and product
                // data.
                var result = await StoreRoom.Default.GetService<PullRecordService>().GetLastPullTimeAsync(moduleNames);
                BaseDataUpdateTime = result[DownloadModule.BaseData];
                ProductDataUpdateTime = result[DownloadModule.Product];
            }
            catch (System.Exception ex)
            {
                ex.Track();
            }
        }

        private void HandleDataDownloadCompleted(object sender, System.EventArgs args)
        {
            // Detaches first so this instance handles this one completion only and a later sync
            // needs a new subscription.
            GlobalDataSyncHelper.Instance.Completed -= HandleDataDownloadCompleted;

            LoadLastPullTime();

            // 清除缓存中图片数据
            var cacheService = DependencyService.Resolve<ICacheService>();

            // The cache is cleared after the download because its image data may be out of date.
            cacheService.Clear();

            // 更新参数配置
            SystemParamHelper.Instance.SyncParamFromRemote();
        }

        private static IEnumerable<string> GetCachedImages()
        {
            var allFiles = new List<string>();
            // Two sources: the offline image folder under app data and the local images path; a
            // missing folder is skipped, and if neither exists the list is empty.
            var directories = new[] { FileSystem.AppDataDirectory + "/offline/0/imgs", Constants.LocalImagesPath };

            foreach (var directory in directories)
            {
                if (Directory.Exists(directory))
                {
                    // GetFiles is not recursive, so only files directly in each folder are counted
                    // or exported.
                    var files = Directory.GetFiles(directory);
                    allFiles.AddRange(files);
                }
            }

            return allFiles;
        }
    }
}
