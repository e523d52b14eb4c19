/*
 * Shows a searchable, paged list of receivables together with a summary of customer count and
 * amount, loading pages of ten from the customer service. A refresh cancels the previous request
 * source, starts the summary query without awaiting it, and reloads page 1. Load-more is driven by
 * setting LoadMoreStatus, which either fetches the next page or retries the current one. Both
 * queries build their condition from the current SearchText. Every list request uses the latest
 * refresh's token, so a new refresh also cancels a page load that is still running.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Customers;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Receivable;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class QueryReceivableViewModel : ViewModelBase
    {
        private const int PAGE_SIZE = 10;

        /// <summary>
        /// Page creation, search and pull-to-refresh all go through RefreshAsync.
        /// </summary>
        public ICommand OnPageCreateCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand CallTelPhoneCommand => new Command(param =>
        {
            if (param is QueryReceivableDto receivableDto && !string.IsNullOrEmpty(receivableDto.ContactTel))
            {
                PhoneDialer.Open(receivableDto.ContactTel);
            }
        });
        
        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });
        
        public ICommand CancelSearchCommand => new Command(() =>
        {
            
        });
        
        public ICommand RefreshCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ObservableRangeCollection<QueryReceivableDto> ItemsSource
        {
            get;
        } = new ObservableRangeCollection<QueryReceivableDto>();

        public ReceivableSummaryModel SummaryModel { get; } = new ReceivableSummaryModel();

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => this.SetProperty(ref _isRefreshing, value);
        }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => this.SetProperty(ref _loadMoreEnable, value);
        }

        public string SearchText
        {
            get => _searchText;
            set => this.SetProperty(ref _searchText, value);
        }

        /// <summary>
        /// The setter also drives paging. LOADING advances the page and loads it, RELOADING retries
        /// the same page, and IDLE, END and FAIL only change state.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                this.SetProperty(ref _loadMoreStatus, value);
                switch (value)
                {
                    case LoadMoreStatus.LOADING:
                        LoadMoreAsync(true);
                        break;
                    case LoadMoreStatus.RELOADING:
                        LoadMoreAsync(false);
                        break;
                }
            }
        }

        /// <summary>
        /// A new condition is built on each read, so each request uses SearchText as it is at call
        /// time.
        /// </summary>
        private QueryReceivableCondition QueryCondition
        {
            get => new QueryReceivableCondition
            {
                StoreOrSalesman = SearchText
            };
        }

        private bool _isRefreshing;

        private bool _loadMoreEnable;

        private LoadMoreStatus _loadMoreStatus;
        
        private CancellationTokenSource _singelRequestTokenSource;

        private int _pageIndex;
        
        private ICustomerService _customerService;

        private string _searchText;

        public QueryReceivableViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }

        private async void RefreshAsync()
        {
            // Cancels the previous refresh's source, so an older list or summary request still
            // running ends in cancellation.
            if (_singelRequestTokenSource != null && !_singelRequestTokenSource.IsCancellationRequested)
            {
                _singelRequestTokenSource.Cancel();
            }

            _singelRequestTokenSource = new CancellationTokenSource();
            // This local copy lets the catch block test this call's own source even after a later
            // refresh replaces the field.
            var tokenSource = _singelRequestTokenSource;
            // Not awaited, so the summary loads alongside the first page.
            QuerySummaryAsync(_singelRequestTokenSource.Token);
            _pageIndex = 1;
            LoadMoreEnable = false;
            BeginRefresh();
            try
            {
                var result = await QueryReceivableListAsync();
                ItemsSource.Clear();
                ItemsSource.AddRange(result.Items);
                // Example: 10 items means another page may exist and load-more is enabled; 7 items
                // marks the end.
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
            catch (Exception e)
            {
                // A superseded refresh exits quietly without calling EndRefresh; the newer refresh
                // ends the indicator.
                if (tokenSource.IsCancellationRequested)
                {
                    return;
                }
                DialogService.Toast(GetMessageForHttpException(e));
            }
            EndRefresh();
        }
        
        private async void LoadMoreAsync(bool incarsePage)
        {
            if (incarsePage)
            {
                // false means a retry after FAIL, which requests the same page index again.
                _pageIndex++;
            }

            try
            {
                var result = await QueryReceivableListAsync();
                // The status is set before rows are appended. A failure leaves _pageIndex
                // advanced, so RELOADING asks for that same page again.
                LoadMoreStatus = HasMoreData(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                ItemsSource.AddRange(result.Items);
            }
            catch (Exception e)
            {
                e.Track();
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        private async Task QuerySummaryAsync(CancellationToken cancellationToken)
        {
            var summary = await _customerService.QueryReceivableSummaryAsync(QueryCondition, cancellationToken)
                .IgnoreExceptionAsync(returnDefault: true);
            // SummaryModel is created once and updated in place, so existing bindings see the new
            // values.
            SummaryModel.Customers = summary.Customers;
            SummaryModel.ReceivableAmount = summary.ReceviableAmount;
        }

        private async Task<PagedResultDto<QueryReceivableDto>> QueryReceivableListAsync()
        {
            return await _customerService.QueryReceivableListAsync(QueryCondition,
                new QueryPageParams()
                {
                    PageSize = PAGE_SIZE,
                    PageNum = _pageIndex
                }, _singelRequestTokenSource.Token);
        }

        /// <summary>
        /// Only a full page counts as possibly having more; a null result or null Items gives
        /// false.
        /// </summary>
        private bool HasMoreData(PagedResultDto<QueryReceivableDto> result)
        {
            return result != null && result.Items?.Count >= PAGE_SIZE;
        }

        private void BeginRefresh()
        {
            // Posted to the main thread because IsRefreshing is a bound UI property; the check
            // skips setting a value that is already current.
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
}
