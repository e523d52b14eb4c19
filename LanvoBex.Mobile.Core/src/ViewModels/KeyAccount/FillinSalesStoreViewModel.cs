/*
 * Lets a user enter sales and stock volumes per product for one customer, attach photos, and
 * submit everything together. OnPageCreateCommand first loads the customer's saved volumes and
 * photos, then RefreshAsync fetches the product list page by page and merges the saved values into
 * each row. FillinCommand opens InputSalesStoreAlertPage, and its callback replaces that product's
 * saved entry and redraws the row. OnCommitClick uploads any local photos, sends the whole
 * volumes-and-photos object, and closes the page. Refresh and load-more share the page index and
 * the current search text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class FillinSalesStoreViewModel : ViewModelBase
    {
        private string _searchText;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnable;
        private CancellationTokenSource _singleRequestTokenSource;
        private bool _isRefreshing;
        /// <summary>
        /// One-based page number for the next query. RefreshAsync resets it to 1 and LoadMoreAsync
        /// advances it.
        /// </summary>
        private int _pageIndex;
        /// <summary>
        /// Used both as the requested page size and as the end-of-data test: a page with fewer than
        /// 10 items means there are no more.
        /// </summary>
        private const int PAGE_SIZE = 10;
        public ObservableRangeCollection<SalesStoreListDto> ItemsSource { get; } =
            new ObservableRangeCollection<SalesStoreListDto>();

        private long _customerId;

        public KaCondimentPhotoViewModel PhotoViewModel { get; } = new KaCondimentPhotoViewModel();

        /// <summary>
        /// Holds the customer's saved entries plus any edits made on this page. It stays null until
        /// the initial load succeeds, or until the first fill-in or commit creates it.
        /// </summary>
        private SalesStoreVolumeAndPhotosDto _salesStoreVaolumeAndPhotos;

        public FillinSalesStoreViewModel()
        {
            _kaService = this.GetService<IKaService>();
            PhotoViewModel.PhotoItemsChanged += OnPhotoItemsChanged;
        }

        /// <summary>
        /// Photo changes alone never enable submit: at least one sales entry must exist in the
        /// saved list.
        /// </summary>
        private void OnPhotoItemsChanged(object sender, EventArgs e)
        {
            CommitEnable = _salesStoreVaolumeAndPhotos != null && _salesStoreVaolumeAndPhotos.KACustSales != null && _salesStoreVaolumeAndPhotos.KACustSales.Any();
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                SetProperty(ref _searchText, value);
            }
        }

        private bool _commitEnable;
        public bool CommitEnable
        {
            get => _commitEnable;
            set
            {
                SetProperty(ref _commitEnable, value);
            }
        }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                // LOADING fetches the next page. RELOADING re-queries the current page, which is
                // how a FAIL page is retried. IDLE and END, set by RefreshAsync, start no query.
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMoreAsync(true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMoreAsync(false);
                }
            }
        }

        public ICommand FillinCommand => new Command(async (object param) =>
        {
            SalesStoreSaveDto savedDto = null;
            // Any saved entry for this product is passed to the popup so its fields can start from
            // the earlier values.
            if (param is SalesStoreListDto salesStore)
            {
                var task = await Task.Run(() =>
                {
                    return _salesStoreVaolumeAndPhotos?.KACustSales?.Find(saved =>
                    {
                        return saved.ProdId == salesStore.ProdId;
                    });
                });
                savedDto = task;
                await NavigationHelper.PushPopupAsync<InputSalesStoreAlertPage>(new InputSalesStoreAlertPage(salesStore.Name, savedDto, (SalesStoreSaveDto selectDto) =>
                {
                    // The callback replaces the previous entry rather than appending a second one
                    // for the same product. savedDto is only non-null when the list already
                    // existed, so the remove cannot run against a null list.
                    selectDto.ProdId = salesStore.ProdId;
                    if (savedDto != null)
                    {
                        _salesStoreVaolumeAndPhotos.KACustSales.Remove(savedDto);
                    }
                    if (_salesStoreVaolumeAndPhotos == null)
                    {
                        _salesStoreVaolumeAndPhotos = new SalesStoreVolumeAndPhotosDto();
                    }
                    if (_salesStoreVaolumeAndPhotos.KACustSales == null)
                    {
                        _salesStoreVaolumeAndPhotos.KACustSales = new List<SalesStoreSaveDto>();
                    }
                    _salesStoreVaolumeAndPhotos.KACustSales.Add(selectDto);
                    // Updates the row in place so the new volumes show without re-querying.
                    FillSalesStoreWithSaveDto(salesStore, selectDto);
                    CommitEnable = true;
                }));
            }
        });

        /// <summary>
        /// The parameter is (customer id, customer name).
        /// </summary>
        public ICommand OnPageCreateCommand => new Command<(long, string)>(async (param) =>
        {
            _customerId = param.Item1;
            PhotoViewModel.CustomerName = param.Item2;
            try
            {
                // The saved data must be loaded before RefreshAsync, because each queried row is
                // merged with it. If loading throws, a toast is shown and the list is not
                // refreshed.
                _salesStoreVaolumeAndPhotos = await InitAllSalesStoreVolumeAndPhotos();
                RefreshAsync();
            }
            catch (Exception e)
            {
                DialogService.Toast("初始化失败:" + GetMessageForHttpException(e));
            }

            PhotoViewModel.AddPhotoFromItem(_salesStoreVaolumeAndPhotos?.Photos);
        });

        public ICommand RefreshCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand CancelSearchCommand => new Command(() =>
        {

        });

        protected override async void OnCommitClick()
        {
            List<SalesStorePhoto> salesStorePhotoList;
            // Any photo without a remote path triggers an upload, and the list returned by
            // UploadAndGetReturnData is used. Otherwise the existing remote records are reused as
            // they are.
            if (PhotoViewModel.PhotoItems.Where(photo => !photo.IsRemotePath).Count() > 0)
            {
                DialogService.ShowLoading("正在上传图片");
                try
                {
                    salesStorePhotoList = await PhotoViewModel.UploadAndGetReturnData();
                }
                catch (Exception e)
                {
                    DialogService.Toast("上传失败：" + GetMessageForHttpException(e));
                    DialogService.HideLoading();
                    return;
                }
            }
            else
            {
                salesStorePhotoList = PhotoViewModel.PhotoItems?.Select(photo => photo.Remote)?.ToList() ?? new List<SalesStorePhoto>();
            }
            // Ensures the submitted object exists before the photos are attached to it.
            _salesStoreVaolumeAndPhotos = _salesStoreVaolumeAndPhotos ?? new SalesStoreVolumeAndPhotosDto();
            _salesStoreVaolumeAndPhotos.Photos = salesStorePhotoList;
            DialogService.HideLoading();
            // The upload message is hidden first and then replaced by the submit message.
            DialogService.ShowLoading("正在提交");
            try
            {
                await _kaService.CreateOrUpdateAllSalesVolumeAndPhotosAsync(_customerId, _salesStoreVaolumeAndPhotos);
            }
            catch (Exception e)
            {
                // A failed submit is reported with a toast and the page stays open, so the entered
                // data remains on this screen and can be submitted again.
                DialogService.Toast("提交失败：" + GetMessageForHttpException(e));
                DialogService.HideLoading();
                return;
            }
            DialogService.HideLoading();
            // The page closes only after a successful submit.
            await NavigationHelper.PopPageAsync();
        }

        private IKaService _kaService;

        /// <summary>
        /// Cancels the previous token source, restarts from page 1 and replaces the whole list. For
        /// example, 10 items returned gives IDLE with load-more enabled, while 7 items gives END.
        /// </summary>
        private async void RefreshAsync()

        {
            if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested) _singleRequestTokenSource.Cancel();

            _singleRequestTokenSource = new CancellationTokenSource();
            _pageIndex = 1;

            BeginRefresh();
            try
            {
                var result = await QuerySalesStoreListAsync();
                // Clearing happens only after the query succeeds, so a failed refresh keeps the
                // old rows.
                ItemsSource.Clear();
                ItemsSource.AddRange(result.Items);
                if (HasMoreDataWithResult(result))
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                    LoadMoreEnable = true;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            // Runs after both success and failure, so the refresh indicator is always cleared.
            EndRefresh();
        }

        /// <summary>
        /// Queries on a worker thread using the current SearchText as the code-or-name filter and
        /// the current _pageIndex. Saved values are merged into every item before it reaches
        /// ItemsSource.
        /// </summary>
        private async Task<PagedResultDto<SalesStoreListDto>> QuerySalesStoreListAsync()
        {

            return await Task.Run(async () =>
            {
                PagedResultDto<SalesStoreListDto> queryResult = await _kaService.QuerySalesStoreListAsync(new SalesStoreQueryCondition() { CodeOrName = SearchText }, new QueryPageParams() { PageNum = _pageIndex, PageSize = PAGE_SIZE });
                queryResult.Items.ForEach(salesStoreItem =>
                {
                    var salesStore = _salesStoreVaolumeAndPhotos?.KACustSales?.Find((sales) =>
                    {
                        return sales.ProdId == salesStoreItem.ProdId;
                    });
                    FillSalesStoreWithSaveDto(salesStoreItem, salesStore);
                });
                return queryResult;
            });
        }

        /// <summary>
        /// Copies saved values only when an entry exists, but always recomputes the display
        /// strings. An empty supplier name is shown as "--".
        /// </summary>
        private void FillSalesStoreWithSaveDto(SalesStoreListDto salesStoreItem, SalesStoreSaveDto saveDto)
        {
            if (saveDto != null)
            {
                salesStoreItem.IcstockVolume = saveDto.IcstockVolume;
                salesStoreItem.SalesVolume = saveDto.SalesVolume;
                salesStoreItem.Remark = saveDto.Remark;
                salesStoreItem.SupplierName = saveDto.SupplierName;
            }
            salesStoreItem.SalesVolumeStr = ConvertShowStringWithVolume(salesStoreItem.SalesVolume);
            salesStoreItem.IcstockVolumeStr = ConvertShowStringWithVolume(salesStoreItem.IcstockVolume);
            if (string.IsNullOrEmpty(salesStoreItem.SupplierName))
            {
                salesStoreItem.SupplierName = "--";
            }
        }

        /// <summary>
        /// Formats with two decimals, for example 3.5 gives "3.50" and 0 gives "0.00". A null
        /// volume gives "--".
        /// </summary>
        private string ConvertShowStringWithVolume(double? volume)
        {
            if (volume.HasValue)
            {
                return volume.Value.ToString("#0.00");
            }
            else
            {
                return "--";
            }
        }

        /// <summary>
        /// The page index advances before the query and is not rolled back on failure. For example,
        /// if page 2 fails, the status becomes FAIL, _pageIndex stays 2, and RELOADING asks for
        /// page 2 again.
        /// </summary>
        private async void LoadMoreAsync(bool incarsePage)
        {
            if (incarsePage) _pageIndex++;

            try
            {
                PagedResultDto<SalesStoreListDto> result = await QuerySalesStoreListAsync();

                // The status is set before the items are appended.
                LoadMoreStatus = HasMoreDataWithResult(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                ItemsSource.AddRange(result.Items);
            }
            catch (Exception)
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        private async Task<SalesStoreVolumeAndPhotosDto> InitAllSalesStoreVolumeAndPhotos()
        {
            var result = await _kaService.GetAllSalesVolumeAndPhotosAsync(_customerId);
            return result;
        }

        /// <summary>
        /// A full page counts as "more", so exactly 10 items leads to one further query, which may
        /// come back empty and then ends the list.
        /// </summary>
        private bool HasMoreDataWithResult(PagedResultDto<SalesStoreListDto> result)
        {
            return result != null && !(result.Items.Count < PAGE_SIZE);
        }

        private void BeginRefresh()
        {
            // IsRefreshing is changed on the main thread because RefreshAsync may resume
            // elsewhere. The guard skips a redundant set.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!IsRefreshing)
                {
                    IsRefreshing = true;
                }
            });
        }

        private void EndRefresh()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRefreshing)
                {
                    IsRefreshing = false;
                }
            });
        }
    }

    /// <summary>
    /// Popup for one product's volumes. It hosts InputSalesStoreView bound to
    /// InputSalesStoreAlertViewModel, which is given the product name, the current saved entry and
    /// the callback that receives the result.
    /// </summary>
    public class InputSalesStoreAlertPage : BaseAlertPage
    {
        public InputSalesStoreAlertPage(string productName, SalesStoreSaveDto currentSalesStoreSave, Action<SalesStoreSaveDto> selectCallback = null)
        {
            _viewModel = new InputSalesStoreAlertViewModel(productName, currentSalesStoreSave)
            {
                SelectCallback = selectCallback
            };
            // The dialog title and binding context are set before Init runs.
            DialogTitle = _viewModel.ProductName;
            BindingContext = _viewModel;

            Init();
        }

        protected override View CreateContent()
        {
            return new InputSalesStoreView();
        }

        protected override void OnCommit()
        {
            // Forwards the popup's commit to the view model's CommitCommand. If that command is
            // null, nothing happens.
            _viewModel.CommitCommand?.Execute(null);
        }

        InputSalesStoreAlertViewModel _viewModel;
    }
}
