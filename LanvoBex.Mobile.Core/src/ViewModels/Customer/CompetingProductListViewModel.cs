/*
 * Shows a customer's competing products as a paged, searchable list that can be refreshed and
 * extended page by page. A full refresh resets the page to 1, cancels any request still running
 * and replaces the list. Setting LoadMoreStatus to LOADING or RELOADING starts the next page load,
 * and that load sets the status again to IDLE, END or FAIL. Subsidiary customers are queried
 * through a separate service call whose paged result is unwrapped to its Items. The add and edit
 * pages both receive a callback that refreshes this list after a commit.
 */
using System;
using System.Threading;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 客户竞品信息 列表页面
    /// </summary>
    public class CompetingProductListViewModel : ViewModelBase
    {
        /// <summary>
        /// A page with fewer items than this is taken as the last page.
        /// </summary>
        private const int PAGE_SIZE = 10;
        private bool _loadMoreEnable;
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// 1-based page number, read when each request's paging parameters are built.
        /// </summary>
        private int pageIndex = 1;
        private bool _isRefreshing;
        /// <summary>
        /// Replaced on every refresh. Load-more requests reuse the current token, so a new refresh
        /// also cancels load-more requests that are still pending.
        /// </summary>
        private CancellationTokenSource _requestListTokenSource;
        private ICustomerService customerService;
        private string _searchKeyword;
        public ObservableRangeCollection<CompetionListItemDto> CompetingProducts { get; } = new ObservableRangeCollection<CompetionListItemDto>();
        string _customerName;
        long _customerId;

        public CompetingProductListViewModel()
        {
            customerService = this.GetService<ICustomerService>();

        }

        #region Property
        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                SetProperty(ref _isRefreshing, value);
            }
        }
        /// <summary>
        /// 加载更多装载条状态
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get
            {
                return _loadMoreStatus;
            }
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                // Setting the status from inside LoadMoreListAsync does not start another load,
                // because that method only sets IDLE, END or FAIL.
                if (value == LoadMoreStatus.LOADING)
                {//上滑加载更多
                    LoadMoreListAsync(true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {//重新加载失败的
                    // Retries without advancing the page. Example: page 2 fails, so the status
                    // becomes FAIL while pageIndex stays 2, and RELOADING requests page 2 again.
                    LoadMoreListAsync(false);
                }
            }
        }
        /// <summary>
        /// 是否可加载更多
        /// </summary>
        public bool LoadMoreEnable
        {
            get
            {
                return _loadMoreEnable;
            }
            set
            {
                SetProperty(ref _loadMoreEnable, value);
            }
        }

        /// <summary>
        /// 搜索输入关键字
        /// </summary>
        public string SearchKeyword
        {
            get
            {
                return _searchKeyword;
            }
            set
            {
                SetProperty(ref _searchKeyword, value);
            }
        }
        public BusinessCustomerType BusinessType { get; set; }
        #endregion

        #region Command
        /// <summary>
        /// Takes a (customerName, customerId) tuple. The values are kept for list queries and for
        /// the add and edit pages, then the first page is loaded.
        /// </summary>
        public ICommand PageAddedCommand => new Command<(string customerName, long customerId)>((param) =>
        {
            _customerName = param.customerName;
            _customerId = param.customerId;
            RefreshListAsync();
        });

        public ICommand AddCompetingProductCommand => new Command(async () =>
        {

            // A commit on the add page reloads the list from page 1.
            await NavigationHelper.PushPageAsync(new CompetionProductFillinPage(new AddCompetionProductViewModel(_customerName, _customerId, BusinessType)
            {
                CommitCallback = (CompetionProductDto product) =>
                {
                    RefreshListAsync();
                }
            }));
        });
        /// <summary>
        /// 刷新整个列表数据
        /// </summary>

        public ICommand RefreshCommand => new Command(() =>
        {
            RefreshListAsync();
        });

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshListAsync();
        });
        public ICommand CancelSearchCommand => new Command(() =>
        {
            // Only clears the keyword. The list is not reloaded until a search or another refresh
            // runs.
            SearchKeyword = "";
        });

        public ICommand FillInProductCommand => new Command<object>(async (param) =>
        {
            // Parameters that are not CompetionListItemDto are ignored.
            CompetionListItemDto product = param as CompetionListItemDto;
            if (product != null)
            {
                await NavigationHelper.PushPageAsync(new CompetionProductFillinPage(new UpdateCompetionProductViewModel(product, _customerName, _customerId, BusinessType)
                {
                    CommitCallback = (CompetionProductDto p) =>
                    {
                        RefreshListAsync();
                    }
                }));
            }
        });
        #endregion

        #region Methods
        private CompetionItemListQueryCondition GenerateListQueryParam()
        {
            CompetionItemListQueryCondition queryParam = new CompetionItemListQueryCondition()
            {
                NameCode = SearchKeyword,
                CustId = _customerId
            };
            return queryParam;
        }

        private QueryPageParams GenerateQueryPageParam()
        {
            QueryPageParams queryPageParams = new QueryPageParams()
            {
                PageNum = pageIndex,
                PageSize = PAGE_SIZE
            };
            return queryPageParams;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Any failure from the query is caught
        /// below and shown as a toast.
        /// </summary>
        private async void RefreshListAsync()
        {
            pageIndex = 1;
            // A source that is already cancelled is not cancelled again. A replacement source is
            // created in either case.
            if (_requestListTokenSource != null && !_requestListTokenSource.IsCancellationRequested)
            {
                _requestListTokenSource.Cancel();
            }
            _requestListTokenSource = new CancellationTokenSource();
            BeginRefresh();
            try
            {
                // Load-more stays disabled until this refresh shows that another page exists.
                LoadMoreEnable = false;
                var result = BusinessType == BusinessCustomerType.Subsidiary ? (await customerService.QuerySubsidiaryCompetionPrdouctListAsync(GenerateListQueryParam(), GenerateQueryPageParam(), _requestListTokenSource.Token)).Items :
                                                                               await customerService.QueryCompetionPrdouctListAsync(GenerateListQueryParam(), GenerateQueryPageParam(), _requestListTokenSource.Token);
                if (result.Count > 0)
                {
                    CompetingProducts.ReplaceRange(result);
                }
                else
                {
                    CompetingProducts.Clear();
                }

                // Example: 10 items means a full page, so load-more is enabled and IDLE. 7 items
                // means END, and LoadMoreEnable stays false.
                if (HasMoreData(result))
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception AppException)
            {
                DialogService.Toast(GetMessageForHttpException(AppException), Acr.UserDialogs.ToastPosition.Bottom);
            }

            // Runs after both success and a handled failure, so the refresh indicator is always
            // turned off.
            EndRefresh();
        }
        /// <summary>
        /// The incarsePage parameter is true for a normal scroll load and false for a retry of the
        /// same page.
        /// </summary>
        async void LoadMoreListAsync(bool incarsePage)
        {
            if (incarsePage)
            {
                pageIndex++;
            } try
            {

                var result = BusinessType == BusinessCustomerType.Subsidiary ? (await customerService.QuerySubsidiaryCompetionPrdouctListAsync(GenerateListQueryParam(), GenerateQueryPageParam(), _requestListTokenSource.Token)).Items :
                                                                               await customerService.QueryCompetionPrdouctListAsync(GenerateListQueryParam(), GenerateQueryPageParam(), _requestListTokenSource.Token);
                // Appends to the list. When the result is empty, the list is unchanged and the
                // status becomes END.
                CompetingProducts.AddRange(result);

                LoadMoreStatus = HasMoreData(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
            }
            catch (Exception)
            {
                // On failure the page number is not rolled back, so RELOADING retries the page
                // that failed.
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        /// <summary>
        /// A last page of exactly PAGE_SIZE items still reports more data. The next request then
        /// returns fewer items and sets END.
        /// </summary>
        private bool HasMoreData(System.Collections.Generic.List<CompetionListItemDto> result)
        {
            return result != null && result?.Count >= PAGE_SIZE;
        }
        /// <summary>
        /// The flag is changed on the main thread because the view binds to it.
        /// </summary>
        private void BeginRefresh()
        {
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
        #endregion
    }
}
