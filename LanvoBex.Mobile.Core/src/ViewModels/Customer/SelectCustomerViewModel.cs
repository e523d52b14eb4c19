/*
 * Searches customers page by page, ten at a time, and returns the tapped one through Callback
 * before going back. IsLocal chooses the local or remote customer service and must be set before
 * the first request. Refresh and load-more both go through RequestData, which clears the text
 * filters, copies SearchText into the fields of the selected search type and queries the page in
 * _pageIndex. Refresh replaces the list and enables paging when a full page arrives; load-more
 * appends and marks the end once a page comes back short.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Converters;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 客户选择视图模型
    /// </summary>
    public class SelectCustomerViewModel : ViewModelBase
    {

        /// <summary>
        /// 分页大小
        /// </summary>
        const int PAGE_SIZE = 10;

        /// <summary>
        /// 数据绑定集合
        /// </summary>
        public ObservableRangeCollection<CustomerQueryRetDto> Customers { get; set; } = new ObservableRangeCollection<CustomerQueryRetDto>();

        #region 查询相关常量
        const string TypeCodeOrName = "CodeOrName";
        const string TypePinCode = "PinCode";
        const string TypeDetailAddr = "DetailAddr";
        #endregion

        /// <summary>
        /// 搜索类型集合
        /// </summary>
        public List<SearchType> SearchTypes { get; set; } = new List<SearchType>()
        {
            new SearchType{Name = "客户名称",Type = TypeCodeOrName,IsSelected = true},
            new SearchType{Name = "客户简称",Type = TypePinCode},
            new SearchType{Name = "详细地址",Type = TypeDetailAddr}
        };

        /// <summary>
        /// 客户业务服务
        /// </summary>
        private ICustomerService _customerSerivce;

        /// <summary>
        /// 分页下拉状态
        /// </summary>
        private LoadMoreStatus _loadMoreStatus;

        /// <summary>
        /// 是否开启分页
        /// </summary>
        private bool _loadMoreEnable;

        /// <summary>
        /// 是否开启刷新
        /// </summary>
        private bool _isRefreshing;

        /// <summary>
        /// 搜索关键字
        /// </summary>
        private string _searchText;

        /// <summary>
        /// 页码
        /// </summary>
        private int _pageIndex = 1;

        /// <summary>
        /// 查询条件
        /// </summary>
        private readonly CustomerQueryCondition _queryCondition = new CustomerQueryCondition()
        {
            IsValid = true,
            IsMapSelect = false,
            IsResetSelect = true
        };

        /// <summary>
        /// 构造
        /// </summary>
        public SelectCustomerViewModel()
        {
            _queryCondition.EmpIds = new List<long>();
        }

        /// <summary>
        /// 本地客户
        /// </summary>
        public bool IsLocal
        {
            set
            {
                // Only a setter exists; until it runs, _customerSerivce is null and RequestData
                // throws, which Refresh shows as a toast.
                _customerSerivce = value ? new LocalCustomerService() as ICustomerService :new CustomerService();
            }
        }

        /// <summary>
        /// 分页加载状态
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set => SetProperty(ref _loadMoreStatus, value);
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// 回调
        /// </summary>
        public Action<CustomerQueryRetDto> Callback
        {
            get; set;
        }

        /// <summary>
        /// 开启加载更多
        /// </summary>
        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }
        #region Command

        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand RefreshCommand => new Command(() =>
        {
            Refresh();
        });

        /// <summary>
        /// 加载更多命令
        /// </summary>
        public ICommand LoadMoreCommand => new Command(() =>
        {
            LoadMore(true);
        });

        /// <summary>
        /// 点击命令
        /// </summary>
        public ICommand ItemClickCommand => new Command(arg =>
        {
            // The tapped customer reaches the caller before navigation back.
            ItemTappedEventArgs clickEventArgs = arg as ItemTappedEventArgs;
            var model = clickEventArgs.Item as CustomerQueryRetDto;

            Callback?.Invoke(model);
            OnBackClick();
        });

        /// <summary>
        /// 加载失败状态点击命令
        /// </summary>
        public ICommand FailClickCommand => new Command(() =>
        {
            LoadMore(false);
        });

        /// <summary>
        /// 搜索命令
        /// </summary>
        public ICommand SearchCommand => new Command(() =>
        {
            Refresh();
        });

        /// <summary>
        /// 取消搜索命令
        /// </summary>
        public ICommand CancelSearchCommand => new Command(() =>
        {
        });

        /// <summary>
        /// 点击叉叉命令
        /// </summary>
        public ICommand TextClearCommand => new Command(obj =>
        {
            // The keyword is cleared while the selected search type is kept, so the refresh
            // lists customers without a text filter.
            SearchText = null;
            Refresh();
        });
        #endregion

        #region 方法
        /// <summary>
        /// 开始刷新
        /// </summary>
        public void BeginRequest()
        {
            Refresh();
        }

        /// <summary>
        /// Starts again from page 1 with IsResetSelect on; the list is cleared only after the
        /// response arrives, so a failure keeps the old rows.
        /// </summary>
        private async void Refresh()
        {
            if (!IsRefreshing)
            {
                ShowRefreshing();
            }
            // Paging stays off unless this first page comes back full.
            LoadMoreEnable = false;
            _pageIndex = 1;
            try
            {
                _queryCondition.IsResetSelect = true;
                var data = await RequestData();
                var c = data.Item2;
                Customers.Clear();
                Customers.AddRange(c, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                // Example: 10 rows returned enables paging with IDLE; 7 rows leaves it disabled,
                // since no second page can exist.
                if (c.Count >= PAGE_SIZE)
                {
                    if (!LoadMoreEnable)
                    {
                        LoadMoreEnable = true;
                    }
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            // Outside the try so the indicator is hidden after failures too.
            HideRefreshing();
        }

        /// <summary>
        /// 加载更多
        /// </summary>
        private async void LoadMore(bool insercase = true)
        {
            // False only for the retry after FAIL, which keeps the index so the failed page is
            // requested again.
            if (insercase)
            {
                _pageIndex++;
            }
            try
            {
                _queryCondition.IsResetSelect = false;
                var data = await RequestData();
                var c = data.Item2;
                Customers.AddRange(c, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                // A short page is the last: with 23 customers, pages 1 and 2 return 10 each and
                // page 3 returns 3, which sets END.
                if (c.Count >= PAGE_SIZE)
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
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        /// <summary>
        /// 请求数据
        /// </summary>
        /// <returns></returns>
        private async Task<Tuple<long, List<CustomerQueryRetDto>>> RequestData()
        {
            // Clearing every text field first keeps a keyword entered under an earlier search type
            // from still filtering this request.
            RestSearch();
            // The first selected type wins; when none is selected no text field is filled and the
            // search is unfiltered.
            SearchType type = SearchTypes.Find(type => { return type.IsSelected; });
            if (type != null)
            {
                switch (type.Type)
                {
                    case TypePinCode:
                        _queryCondition.PinCode = SearchText;
                        _queryCondition.SimpleName= SearchText;
                        break;
                    case TypeDetailAddr:
                        _queryCondition.DetalAddr = SearchText;
                        _queryCondition.CustomerAddress = SearchText;
                        break;
                    // CodeOrName and any unrecognised type fill the code-or-name field.
                    default:
                        _queryCondition.CodeOrName = SearchText;
                        break;
                }
            }
            _queryCondition.IsDetailDownloaded = true;
            // The same condition object is reused between calls, so fields not reset above carry
            // over; callers display only the tuple's list.
            return await _customerSerivce.FbCustomerSearchAsync(_queryCondition, PAGE_SIZE, _pageIndex, "", RequestCancellationTokenSource.Token);
        }

        private void RestSearch()
        {
            _queryCondition.CodeOrName = null;
            _queryCondition.PinCode = null;
            _queryCondition.DetalAddr = null;
            _queryCondition.SimpleName = null;
            _queryCondition.CustomerAddress = null;
        }

        /// <summary>
        /// True after a refresh until the first load-more moves to page 2.
        /// </summary>
        public bool IsRefresh()
        {
            return _pageIndex == 1;
        }

        public void ShowRefreshing()
        {
            // Unlike Refresh, no check of IsRefreshing is made before posting the write.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = true;
            });
        }

        public void HideRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = false;
            });
        }
        #endregion
    }
}
