using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.DataSync;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.Views.Offline;
using LanvoBex.Mobile.Data.Models.DataSync;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Offline
{
    /// <summary>
    /// The data kept offline and waiting for the upload (DataBeUploadListPage): the records
    /// (IDataUploadService.QueryAllBeUploadDataAsync), the photos still in the upload queue, and
    /// the manual upload through GlobalDataUploadHelper with its progress.
    /// </summary>
    public class DataBeUploadListViewModel : ViewModelBase
    {
        private readonly IDataUploadService _dataUploadService;
        private bool _isRefreshing;
        private bool _isUploading = GlobalDataUploadHelper.Instance.IsUploading;
        private int _progress;

        public DataBeUploadListViewModel()
        {
            _dataUploadService = GetService<IDataUploadService>();

            GlobalDataUploadHelper.Instance.UploadProgressChanged += OnUploadProgressChanged;
            GlobalDataUploadHelper.Instance.Completed += OnUploadCompleted;
            GlobalDataUploadHelper.Instance.Failed += OnUploadFailed;
            ResourceUploadQueue.Instance.Uploading += OnResourceUploading;
            ResourceUploadQueue.Instance.Uploaded += OnResourceUploaded;
        }

        public ObservableRangeCollection<UploadInfoDto> ItemsSource { get; } = new ObservableRangeCollection<UploadInfoDto>();

        public ImageUploadItemModel ImageUploadItem { get; } = new ImageUploadItemModel();

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool IsUploading
        {
            get => _isUploading;
            set => SetProperty(ref _isUploading, value);
        }

        /// <summary>Upload progress in percent.</summary>
        public int Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public ICommand RefreshCommand => new Command(async () => await RefreshAsync());

        public ICommand UploadCommand => new Command(() =>
        {
            if (IsUploading)
            {
                return;
            }

            if (ItemsSource.Count == 0 && ImageUploadItem.Count == 0)
            {
                DialogService.Toast("没有待上传数据");
                return;
            }

            Progress = 0;
            IsUploading = true;
            GlobalDataUploadHelper.Instance.Run();
        });

        public ICommand DeleteCommand => new Command<UploadInfoDto>(async item =>
        {
            if (item == null || !item.CanDelete)
            {
                return;
            }

            if (!await DialogService.ConfirmAsync($"删除后将无法上传，确定删除“{item.Title}”吗？", "提示", "删除", "取消"))
            {
                return;
            }

            try
            {
                await _dataUploadService.DeleteAsync(item.Type, item.Id);
                ItemsSource.Remove(item);
                SyncLite.Instance.SendEvent(new DataRemovedAction());
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast($"删除失败，{GetMessageForHttpException(ex)}");
            }
        });

        /// <summary>A record that failed to upload shows why.</summary>
        public ICommand GotoCommand => new Command<ItemTappedEventArgs>(async args =>
        {
            if (args?.Item is UploadInfoDto item && !string.IsNullOrEmpty(item.Error))
            {
                await DialogService.AlertAsync(item.Error, item.Title);
            }
        });

        public ICommand ShowResourceQueueCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync(new ResourceUploadListPage());
        });

        public async Task RefreshAsync()
        {
            IsRefreshing = true;
            try
            {
                var records = await _dataUploadService.QueryAllBeUploadDataAsync(RequestCancellationTokenSource.Token);
                var resources = await _dataUploadService.QueryResourceListAsync();
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    ItemsSource.Clear();
                    ItemsSource.AddRange(records ?? Enumerable.Empty<UploadInfoDto>());
                    ImageUploadItem.Count = resources?.Count ?? 0;
                    ImageUploadItem.Error = ResourceUploadQueue.Instance.FailureItems.Count > 0
                        ? $"{ResourceUploadQueue.Instance.FailureItems.Count} 张图片上传失败"
                        : resources?.Select(t => t.ErrorMsg).FirstOrDefault(t => !string.IsNullOrEmpty(t));
                });
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast(GetMessageForHttpException(ex));
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private void OnUploadProgressChanged(object sender, SyncUploadEventArg e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsUploading = true;
                Progress = (int)Math.Round(e.Progress * 100);
            });
        }

        private void OnUploadCompleted(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsUploading = false;
                Progress = 100;
                SyncLite.Instance.SendEvent(UploadAction.Completed);
                await RefreshAsync();
                DialogService.Toast(ItemsSource.Count == 0 ? "上传完成" : "部分数据上传失败");
            });
        }

        private void OnUploadFailed(object sender, SyncException e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsUploading = false;
                await RefreshAsync();
                DialogService.Toast($"上传失败，{GetMessageForHttpException(e.InnerException ?? e)}");
            });
        }

        private void OnResourceUploading(object sender, string name)
        {
            Device.BeginInvokeOnMainThread(() => ImageUploadItem.Current = System.IO.Path.Combine(Constants.LocalImagesPath, name));
        }

        private void OnResourceUploaded(object sender, ResourceUploadCompletedEventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ImageUploadItem.Current = null;
                if (args.IsSuccess)
                {
                    ImageUploadItem.Count = Math.Max(0, ImageUploadItem.Count - 1);
                }
                else
                {
                    ImageUploadItem.Error = args.Error;
                }
            });
        }

        public void UnsubscribeEvent()
        {
            GlobalDataUploadHelper.Instance.UploadProgressChanged -= OnUploadProgressChanged;
            GlobalDataUploadHelper.Instance.Completed -= OnUploadCompleted;
            GlobalDataUploadHelper.Instance.Failed -= OnUploadFailed;
            ResourceUploadQueue.Instance.Uploading -= OnResourceUploading;
            ResourceUploadQueue.Instance.Uploaded -= OnResourceUploaded;
        }
    }

    /// <summary>
    /// The photos waiting for the upload: how many, the one being uploaded now, the last error.
    /// </summary>
    public class ImageUploadItemModel : NotificationObject
    {
        private int _count;
        private string _current;
        private string _error;

        public int Count
        {
            get => _count;
            set
            {
                _count = value;
                RaisePropertyChanged(nameof(Count), nameof(Subtitle));
            }
        }

        public string Subtitle => _count > 0 ? $"{_count} 张" : "无";

        public string Current
        {
            get => _current;
            set => SetProperty(ref _current, value);
        }

        public string Error
        {
            get => _error;
            set => SetProperty(ref _error, value);
        }
    }
}
