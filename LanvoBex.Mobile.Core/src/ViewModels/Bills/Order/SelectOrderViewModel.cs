/*
 * Lets the user pick one sale order from a paged list, closes the page and hands the chosen order
 * to a callback. A single query condition gathers the customer, business line, search text and
 * filter, and each request adds fixed statuses and bill sub-types before calling the sale order
 * service. Refresh clears the list and loads page one. Setting LoadMoreStatus to LOADING appends
 * the next page, and RELOADING fetches the same page again. A cancellation source replaced on each
 * refresh lets an older LoadMore see that it is stale and drop its result.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order
{
    public class SelectOrderViewModel : ViewModelBase
    {
        /// <summary>
        /// The value serves both as the request size and as the full-page threshold that
        /// HasLoadMore uses to decide whether another page may exist.
        /// </summary>
        private const int PAGE_SIZE = 10;
        private readonly long? _customerId;
        private readonly Action<SaleOrderItemViewModel> _callback;
        /// <summary>
        /// One condition object is reused by every request: SearchText, StartRequest and
        /// LoadListAsync all write into it, so each request sees the latest values.
        /// </summary>
        private readonly SaleOrderQueryCondition query;
        private bool _isFilterVisible;
        private int _pageIndex;
        private List<SearchType> _searchTypes = new List<SearchType>
        {
            new SearchType { Name = "客户名称", Type = TypeCustomerName, IsSelected = true },
            new SearchType { Name = "订单号", Type = TypeBillNo },
            new SearchType { Name = "制单人", Type = TypeBillMarker }
        };
        private bool _isLastPage;
        private bool _isRefreshing;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnable;
        private string _searchText;
        private const string TypeCustomerName = "CustomerName";
        private const string TypeBillNo = "BillNO";
        private const string TypeBillMarker = "BillMarker";
        private readonly ISaleOrderService _orderService;
        /// <summary>
        /// Replaced on each Refresh; LoadMore captures its token to detect that a newer refresh has
        /// started.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        public ObservableRangeCollection<SaleOrderItemViewModel> DataCollect { get; set; } = new ObservableRangeCollection<SaleOrderItemViewModel>();
        
        public SelectOrderViewModel(
            bool isLocal,
            Action<SaleOrderItemViewModel> callback,
            long? customerId = null,
            BusinessLineEnum businessLine = BusinessLineEnum.劲兴销售下单,SalesOrderBillTypeSubIdEnum [] subIds=default)
        {
            BillTypeSubIds = subIds;
            IsLocal = isLocal;
            _callback = callback;
            _customerId = customerId;
          // Every query from this view model carries the customer, the business line and
          // HasRemainQty set to true.
          query = new SaleOrderQueryCondition
            {
                CustId = customerId,
                BussLineId = businessLine,
                HasRemainQty = true
            };
     
            LoadMoreEnable = false;
            _orderService = new SaleOrderService();

            // Applying the filter hides the panel and reloads from page one, while cancelling only
            // hides it.
            FilterViewModel = new OrderFilterViewModel(customerId)
            {
                DoQuery = () =>
                {
                    IsFilterVisible = false;
                    Refresh();
                },
                DoCancel = () =>
                {
                    IsFilterVisible = false;
                }
            };
        }
        public OrderFilterViewModel FilterViewModel { get; }
        public Action<bool> OnFilterToggled { get; set; }
        private SalesOrderBillTypeSubIdEnum [] BillTypeSubIds { get; }
        public bool IsFilterVisible
        {
            get => _isFilterVisible;
            set
            {
                // OnFilterToggled fires on every set, even when the value did not change.
                SetProperty(ref _isFilterVisible, value);
                OnFilterToggled?.Invoke(value);
            }
        }
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                // LOADING fetches the next page and RELOADING repeats the current one. IDLE, END
                // and FAIL, which Refresh and LoadMore set themselves, start no request, so the
                // setter does not loop.
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMore();
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMore(false);
                }
            }
        }
        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        public List<SearchType> SearchTypes
        {
            get => _searchTypes;
            set => SetProperty(ref _searchTypes, value);
        }
        public string SearchText
        {
            get => _searchText;
            set
            {
                SetProperty(ref _searchText, value);
                // The text goes into the customer field at once; StartRequest later clears that
                // field and routes the text according to the selected search type.
                query.CustCodeOrName = value;
            }
        }
        public bool IsLastPage
        {
            get => _isLastPage;
            set => SetProperty(ref _isLastPage, value);
        }
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }
        public bool IsLocal { get; }
        public ICommand ToggleFilterCommand => new Command(() =>
        {
            IsFilterVisible = !_isFilterVisible;
        });
        public ICommand SearchCommand => new Command(() =>
        {
            StartRequest();
        });
        public ICommand CancelCommand => new Command(() =>
        {

        });

        public ICommand CloseCommand => new Command(async () =>
        {
          await  NavigationHelper.PopPageAsync();

        });
        public ICommand TextClearCommand => new Command(p =>
        {
            // With every type deselected, StartRequest leaves BillNo, CreateUserName and
            // CustCodeOrName all null, so the next list ignores the search text.
            SearchTypes.ForEach(t =>
            {
                t.IsSelected = false;

            });
            StartRequest();
        });
        public ICommand RefreshCommand => new Command(Refresh);
        public ICommand SelectCommand => new Command<SaleOrderItemViewModel>(async order =>
        {
            // The page is popped before the callback runs, so the caller receives the order after
            // its own page is back on top.
            await NavigationHelper.PopPageAsync(true);
            _callback?.Invoke(order);
        });
        internal void StartRequest()
        {
            // All three text criteria are cleared first so that no value from a previous search
            // type lingers; for example, switching from 订单号 to 制单人 moves the text from BillNo to
            // CreateUserName.
            query.BillNo = null;
            query.CreateUserName = null;
            query.CustCodeOrName = null;
            var selectType = SearchTypes.Find(type => type.IsSelected);
            if (selectType != null)
            {
                switch (selectType.Type)
                {
                    case TypeCustomerName:
                        query.CustCodeOrName = SearchText;
                        break;
                    case TypeBillNo:
                        query.BillNo = SearchText;
                        break;
                    case TypeBillMarker:
                        query.CreateUserName = SearchText;
                        break;
                }
            }
            FilterViewModel.LastQuery = query;
            Refresh();
        }

        private async Task<List<SaleOrderItemViewModel>> LoadListAsync()
        {
            // Status ids 3 and 4 and the bill sub-types are set again on every call; a null
            // sub-type array sends a null list.
            query.StatusIds = new List<long> { 3, 4 };
            query.BillTypeSubIds = BillTypeSubIds?.Select(billType => (long)billType).ToList();
                var data=await _orderService.SelectAsync(query, _pageIndex, PAGE_SIZE);
                // A null result or one with no items becomes an empty list, so callers get a list
                // rather than null.
                return data==null|| data.Items.Any()==false? new List<SaleOrderItemViewModel>(): data.Items.Select(x=>new SaleOrderItemViewModel(x)).ToList();
     
        }

        /// <summary>
        /// Cancels the earlier source and replaces it. LoadListAsync never receives the token, so a
        /// running request goes on, but LoadMore drops its page once the source is cancelled.
        /// </summary>
        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            if (_uniqueRequestControlTokenSource != null &&
                !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }
            if (reGenerateTokenSource)
            {
                _uniqueRequestControlTokenSource = new CancellationTokenSource();
            }
        }
        private async void Refresh()
        {

            IsRefreshing = false;
            // Cancelling the previous source makes any LoadMore still waiting discard its page
            // instead of appending it to the fresh list.
            CancelPrevRequest();
            StartRefreshing();
            // Pages start at 1. A refresh always restarts at page 1, with load-more off until
            // results arrive.
            _pageIndex = 1;
            LoadMoreEnable = false;
            try
            {
                var result = await LoadListAsync();
                DataCollect.Clear();
                DataCollect.AddRange(result);           
                // Load-more is switched on only when the first page has items, so an empty result
                // leaves it off.
                if (DataCollect.Any() == false)
                {
                    if (LoadMoreEnable)
                    {
                        LoadMoreEnable = false;
                    }
                }
                else
                {
                    if (LoadMoreEnable==false)
                    {
                        LoadMoreEnable = true;
                    }
                }
                // For example, 10 items leave the status IDLE so another page can load, while 7
                // items set it to END.
                if (HasLoadMore(result))
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception e)
            {
                // On failure the list keeps its earlier rows, because Clear runs only after a
                // successful load, and load-more is disabled.
                DialogService.Toast(GetMessageForHttpException(e));
                LoadMoreEnable = false;
            }
            finally
            {
                EndRefreshing();
            }
        }
        private async void LoadMore(bool incersePage = true)
        {
            if (incersePage)
            {
                // The page number advances before the request, but a RELOADING retry skips this
                // step, so the page that failed is fetched again.
                _pageIndex++;
            }
            // The token is captured before the await, so a Refresh that replaces the source in the
            // meantime can be detected afterwards.
            var token = _uniqueRequestControlTokenSource?.Token ?? CancellationToken.None;
            try
            {
                var result = await LoadListAsync();
                if (token.IsCancellationRequested)
                {
                    return;
                }
                DataCollect.AddRange(result);
                if (HasLoadMore(result))
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception)
            {
                // Failures of a superseded request are ignored; otherwise FAIL lets the view retry
                // through RELOADING.
                if (!token.IsCancellationRequested)
                {
                    LoadMoreStatus = LoadMoreStatus.FAIL;
                }
            }
        }
        private bool HasLoadMore(System.Collections.IList result)
        {
            if (result == null)
            {
                return false;
            }
            // A full page means more rows may exist, so exactly 10 rows on the last page cost one
            // extra empty request, which then reports END.
            return result.Count >= PAGE_SIZE;
        }

        private void StartRefreshing()
        {
            // Posted to the main thread, so the flag changes asynchronously after this call
            // returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = true;
            });
        }
        private void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = false;
            });
        }
    }
}
