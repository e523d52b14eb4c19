/*
 * Lets the user download customer lists for offline use, chosen either by city (Status 0) or by
 * branch company (Status 1). The constructor starts both list loads. Each load turns server
 * results into ShopDownLoadItemModel rows whose CustomerOfflineTag records whether that row was
 * downloaded and whose DownLoadCommand is GotoDownLoadCommand. Tapping an untagged row runs a
 * SyncLite job that chains CheckUploadDataManager and SyncDownCustomerListManager for the row's
 * city path or company id. Tapping a tagged row asks for confirmation and runs
 * ClearCustomerListManager. Search filters cities locally but reloads companies from the server.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.DataSync.Toolkit;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class CustomerDownLoadMainViewModel : ViewModelBase
    {
        #region Props

        /// <summary>
        /// 0 selects the city list and 1 the company list. RefreshCommand, StartDownload and
        /// SearchCommand all branch on this value.
        /// </summary>
        int _status;

        public int Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        string _searchText = "";

        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        string _placeHolderText = "城市名称";

        public string PlaceHolderText
        {
            get => _placeHolderText;
            set => SetProperty(ref _placeHolderText, value);
        }

        #endregion Props

        private readonly CustomerAppService _customerAppService;
        private IBaseDataService _baseDataService;

        public ObservableRangeCollection<ShopDownLoadItemModel> CompanySource { get; set; }
            = new ObservableRangeCollection<ShopDownLoadItemModel>();

        public ObservableRangeCollection<ShopDownLoadItemModel> CityItemSource { get; set; }
            = new ObservableRangeCollection<ShopDownLoadItemModel>();

        /// <summary>
        /// Unfiltered copy of the most recently loaded cities. SearchCommand filters from this
        /// list, so narrowing CityItemSource never loses rows.
        /// </summary>
        private readonly List<ShopDownLoadItemModel> _allCityItems = new List<ShopDownLoadItemModel>();

        public CustomerDownLoadMainViewModel()
        {
            _baseDataService = GetService<IBaseDataService>();
            SearchText = "";
            // Both services must be set before the loads below run, because the loads use
            // _baseDataService and GetDownLoadedStates uses _customerAppService.
            _customerAppService = StoreRoom.Default.GetService<CustomerAppService>();
            SyncCompleted = true;
            // Both loads are async void and are not awaited, so the constructor returns before any
            // data arrives and the two loads can finish in either order.
            loadCompanyList(true);
            LoadCityList(true);
        }

        private async void loadCompanyList(bool isHeader)
        {
            try
            {
                // Requests organisations of type 3 that are valid and scoped to the current user's
                // org, matched against SearchText. Only page 1 with up to 500 rows is requested.
                var param = new OrgQueryCondition()
                {
                    CodeName = SearchText,
                    Types = new List<int>() { 3 },
                    IsIgnoreDataRule = false,
                    IsValid = true,
                    IsGetCurrentUserOrgId = true
                };
                var data = await _baseDataService.LookupOrgAsync(param, new QueryPageParams() { PageNum = 1, PageSize = 500 });
                // The busy indicator that RefreshCommand sets is cleared even when nothing comes
                // back. A null or empty result leaves the previous rows in place.
                IsBusy = false;
                if (data?.Count > 0)
                {
                    CompanySource.Clear();
                    foreach (var item in data)
                    {
                        // The tag is keyed by company id, so the downloaded state comes from that
                        // tag and not from the row object.
                        var model = new ShopDownLoadItemModel()
                        {
                            Title = item.Name,
                            companyId = item.Id,
                            Tag = CustomerOfflineTag.CreateWithCompanyId(item.Id),
                            DownLoadCommand = GotoDownLoadCommand
                        };
                        // The count is fetched without being awaited, so it can arrive after the
                        // row has been added and shown.
                        GetDownLoadedStates(model);
                        CompanySource.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Clears both collections and re-adds the same items, which makes bound views rebuild
        /// their rows without loading new data.
        /// </summary>
        void Reload()
        {
            var tempData = new List<ShopDownLoadItemModel>(CityItemSource);
            CityItemSource.Clear();
            CityItemSource.AddRange(tempData);
            tempData.Clear();
            tempData.AddRange(CompanySource);
            CompanySource.Clear();
            CompanySource.AddRange(tempData);
        }

        /// <summary>
        /// Works like loadCompanyList but for cities. It also refills _allCityItems, so after each
        /// load that list and CityItemSource hold the same rows. Each row's tag is keyed by the
        /// city's FullPath.
        /// </summary>
        private async void LoadCityList(bool isHeader)
        {
            try
            {
                var data = await _baseDataService.GetCitiesAsync();
                IsBusy = false;
                var rootData = data;
                if (rootData?.Count > 0)
                {
                    CityItemSource.Clear();
                    _allCityItems.Clear();
                    foreach (var item in rootData)
                    {
                        var model = new ShopDownLoadItemModel()
                        {
                            Title = item.Name,
                            FullPath = item.FullPath,
                            Tag = CustomerOfflineTag.CreateWithCity(item.FullPath),
                            DownLoadCommand = GotoDownLoadCommand
                        };
                        GetDownLoadedStates(model);
                        CityItemSource.Add(model);
                        _allCityItems.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only tagged rows get a count. The value is whatever _customerAppService.GetCountAsync
        /// returns.
        /// </summary>
        private async void GetDownLoadedStates(ShopDownLoadItemModel model)
        {
            if (model.IsDownLoad)
            {
                model.CustomerListCount = await _customerAppService.GetCountAsync();
            }
        }

        /// <summary>
        /// Reloads only the list for the current Status. The load methods clear IsBusy when their
        /// call returns or throws.
        /// </summary>
        public ICommand RefreshCommand => new Command((args) =>
        {
            IsBusy = true;
            switch (Status)
            {
                case 0: LoadCityList(true); break;

                case 1: loadCompanyList(true); break;
            }
        });
        /// <summary>
        /// Stops StartDownload from starting a second job while one is running. It is set on entry
        /// and cleared after LoadAsync's await returns.
        /// </summary>
        private bool IsDownloading { get; set; }

        double _syncProgress;

        /// <summary>
        /// Time of the last progress update that was applied, used to limit updates to roughly two
        /// per second.
        /// </summary>
        private DateTime _progressTime = DateTime.Now;

        public double SyncProgress
        {
            get => _syncProgress;
            set => SetProperty(ref _syncProgress, value);
        }

        bool _syncCompleted;

        /// <summary>
        /// GotoDownLoadCommand sets this false when a download starts, and the completion callback
        /// sets it true. The constructor sets it true for the idle state.
        /// </summary>
        public bool SyncCompleted
        {
            get => _syncCompleted;
            set => SetProperty(ref _syncCompleted, value);
        }

        /// <summary>
        /// Builds the transfer query from the row: RegionFullPath for cities, OrgId for companies.
        /// It then chains CheckUploadDataManager and SyncDownCustomerListManager into one SyncLite
        /// job that has progress, completion and error callbacks.
        /// </summary>
        private async Task StartDownload(ShopDownLoadItemModel itemModel)
        {
            if (IsDownloading)
            {
                return;
            }

            IsDownloading = true;

            var queryParam = new DataTransferQueryDto();
            switch (Status)
            {
                case 0:
                    queryParam.RegionFullPath = itemModel.FullPath;
                    break;

                case 1:
                    queryParam.OrgId = itemModel.companyId;
                    break;
            }

            DialogService.ShowLoading("下载中...");
            // CheckUploadDataManager receives two callbacks, one that hides the loading overlay
            // and one that shows it again.
            await SyncLite.Instance.Load().ZipManager(
                            new MultiSyncManager.Builder()
                                .AddSyncManager(new CheckUploadDataManager(() => DialogService.HideLoading(),
                                    () => DialogService.ShowLoading("下载中...")))
                            .AddSyncManager(new SyncDownCustomerListManager() { QueryParam = queryParam })
                            .Build()).ProgressListen((progress) =>
                        {
                            // Updates are throttled. For example, a report 300 ms after the last
                            // applied one is dropped, while one at 600 ms is posted to the main
                            // thread. The timestamp is only set inside that posted action, so
                            // reports that arrive before the action runs all pass this check.
                            if ((DateTime.Now - _progressTime).TotalMilliseconds < 500)
                            {
                                return;
                            }

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                SyncProgress = progress;
                                _progressTime = DateTime.Now;
                            });
                        })
                        .CompletedListen(async () =>
                        {
                            // Removes the mark from the first tagged row in each list before
                            // tagging this one.
                            ClearnDownLoadStatus();
                            // The count is read from local storage after the download. A zero
                            // count leads to the toast below.
                            itemModel.CustomerListCount = await _customerAppService.GetCountAsync();
                            itemModel.TagDownload();
                            SyncCompleted = true;
                            DialogService.HideLoading();
                            if (itemModel.CustomerListCount == 0)
                            {
                                DialogService.Toast("暂无客户");
                            }
                        })
                        .DoOnError(exception =>
                        {
                            // An AuthenticationException found as the inner exception gets no
                            // toast. Every other error shows the message from
                            // GetMessageForHttpException.
                            if (!(exception.InnerException is System.Security.Authentication.AuthenticationException))
                            {
                                DialogService.Toast(GetMessageForHttpException(exception));
                            }

                            DialogService.HideLoading();
                            // On error the progress goes back to 0 and the row's tag is left
                            // unchanged.
                            SyncProgress = 0;
                        })
                        .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.CustomerList)).LoadAsync();

            IsDownloading = false;
        }

        /// <summary>
        /// Only the first tagged row in each collection is untagged. RemoveTag also sets that row's
        /// count to 0.
        /// </summary>
        private void ClearnDownLoadStatus()
        {
            CityItemSource.FirstOrDefault(item => item.IsDownLoad)?.RemoveTag();
            CompanySource.FirstOrDefault(item => item.IsDownLoad)?.RemoveTag();
        }

        private ICommand GotoDownLoadCommand => new Command<ShopDownLoadItemModel>(async model =>
                                                   {
                                                       // A null command parameter does nothing.
                                                       if (model == null)
                                                       {
                                                           return;
                                                       }

                                                       // An untagged row starts a download right away. The
                                                       // task from StartDownload is not awaited, so the
                                                       // command returns while the sync is still running.
                                                       if (!model.IsDownLoad)
                                                       {
                                                           SyncCompleted = false;
                                                           StartDownload(model);
                                                           return;
                                                       }

                                                       // 清除标记
                                                       var confirmlPage = new AlertMessagePage(
                                                           "提示",
                                                           "是否清除下载？", true)
                                                       {
                                                           CommitCallback = () =>
                                                           {
                                                               // When the user confirms, a clear job runs
                                                               // CheckUploadDataManager, with only a show-loading
                                                               // callback, and then ClearCustomerListManager. The
                                                               // completion and error callbacks post to the main
                                                               // thread to untag the row or show the error, and
                                                               // they hide the overlay in both cases.
                                                               SyncLite.Instance.Load().ZipManager(
                                                                           new MultiSyncManager.Builder()
                                                                               .AddSyncManager(
                                                                                   new CheckUploadDataManager(null,
                                                                                       () =>
                                                                                       {
                                                                                           DialogService
                                                                                           .ShowLoading(
                                                                                               "请稍后...");
                                                                                       }))
                                                                               .AddSyncManager(
                                                                                   new ClearCustomerListManager())
                                                                               .Build()
                                                                   )
                                                                   .CompletedListen(() =>
                                                                   {
                                                                       Device.BeginInvokeOnMainThread(() =>
                                                                       {
                                                                           model.RemoveTag();
                                                                           DialogService.HideLoading();
                                                                       });
                                                                   })
                                                                   .ProgressListen((float progress) => { })
                                                                   .DoOnError(async e =>
                                                                   {
                                                                       Device.BeginInvokeOnMainThread(async () =>
                                                                       {
                                                                           DialogService.Alert(
                                                                               GetMessageForHttpException(e));
                                                                           DialogService.HideLoading();
                                                                       });
                                                                   })
                                                                   .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.CustomerList))
                                                                   .LoadAsync();
                                                           }
                                                       };
                                                       await confirmlPage.ShowAsync(true);
                                                   });

        public ICommand SwitchFilterStatusCommand => new Command((args) =>
        {
            // Accepts a numeric string, which int.Parse converts and which throws FormatException
            // if it is not a number. It also accepts a boxed int. Any other argument keeps the
            // current Status.
            var value = args is string ? int.Parse(args as string) : (args is int ? (int)args : Status);
            Status = value;
            // Any Status other than 1 shows the city placeholder.
            PlaceHolderText = Status == 1 ? "分公司名称" : "城市名称";
        });

        public ICommand SearchCommand => new Command((args) =>
        {
            // Cities are filtered in memory with a case-sensitive Contains. For example, "an"
            // keeps every city whose Title contains "an". Companies are reloaded from the server
            // instead, with SearchText as CodeName.
            if (Status == 0)
            {
                var data = new ObservableRangeCollection<ShopDownLoadItemModel>();
                foreach (var item in _allCityItems)
                {
                    // Filtering rebuilds CityItemSource from the full city list last loaded.
                    // Getting the full list back needs RefreshCommand, which CancelCommand and
                    // clearing the text both call.
                    if (item.Title.Contains(SearchText))
                    {
                        data.Add(item);
                    }
                }

                CityItemSource.Clear();
                CityItemSource.AddRange(data);
            }
            else
            {
                RefreshCommand.Execute(args);
            }
        });

        public ICommand CancelCommand => new Command((args) =>
        {
            // SearchText is cleared before the refresh because the company reload uses it as its
            // filter.
            SearchText = "";
            RefreshCommand.Execute(args);
        });

        public ICommand TextChangedCommand => new Command((args) =>
        {
            // Only a null or empty search text triggers a reload. Typing itself does not filter
            // until SearchCommand runs.
            if (SearchText == "" || SearchText == null)
            {
                RefreshCommand.Execute(args);
            }

        });

        public ICommand TabChangedCommand => new Command<TabSelectionChangedEventArgs>(async args =>
       {
           // A negative OldPosition is ignored. This command only changes the placeholder and
           // leaves Status unchanged.
           if (args.OldPosition < 0)
           {
               return;
           }

           switch (args.NewPosition)
           {
               case 0:
                   PlaceHolderText = "城市名称";
                   break;

               case 1:
                   PlaceHolderText = "分公司名称";
                   break;

               default:
                   break;
           }
       });
    }

    /// <summary>
    /// Row model whose downloaded state lives wholly in its CustomerOfflineTag. IsDownLoad is
    /// computed from the tag, so TagDownload and RemoveTag raise its change notice themselves.
    /// </summary>
    public class ShopDownLoadItemModel : NotificationObject
    {
        private bool _isDownLoad;
        private int _customerListCount;

        public string Title { get; set; }

        public long companyId { get; set; }

        public string FullPath { get; set; }

        public CustomerOfflineTag Tag { get; set; }

        public void TagDownload()
        {
            Tag.Tag();
            RaisePropertyChanged(nameof(IsDownLoad));
        }

        public void RemoveTag()
        {
            Tag.Remove();
            // Removing the tag also sets the displayed customer count to 0.
            CustomerListCount = 0;
            RaisePropertyChanged(nameof(IsDownLoad));
        }

        /// <summary>
        /// A row with no Tag counts as not downloaded.
        /// </summary>
        public bool IsDownLoad => Tag?.IsTag ?? false;

        public System.Windows.Input.ICommand DownLoadCommand { get; set; }

        string _downLoadImage = "";

        public string DownLoadImage
        {
            get => _downLoadImage;
            set => SetProperty(ref _downLoadImage, value);
        }

        public int CustomerListCount
        {
            get => _customerListCount;
            set => SetProperty(ref _customerListCount, value);
        }
    }
}
