/*
 * Lets the user pick several consumption subjects from the list-of-values entries of type
 * "ConsumingSubject". OnPageCreateCommand seeds the codes already chosen and starts the first
 * refresh. The refresh wraps each returned entry in a ConsumptionSubjectEntity, marked selected
 * when its code is among those codes. ItemClickCommand flips an entry and keeps the code list in
 * step, and the commit passes the LovTypeDto of every selected entry to SelectConsumpetionCallback
 * before popping the page. Paging is driven through the LoadMoreStatus setter, and refresh and
 * load-more share one cancellation source.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using System.Collections;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 选择消费主体列表
    /// </summary>
    public class SelectConsumptionSubjectListViewModel : ViewModelBase
    {
        /// <summary>
        /// 客户搜索取消列表
        /// </summary>
        private System.Threading.CancellationTokenSource _singleRequestTokenSource;

        /// <summary>
        /// 分页大小
        /// </summary>
        private const int PAGE_SIZE = 10;

        /// <summary>
        /// 页码
        /// </summary>
        private int _pageIndex;

        #region Binding Property 

        /// <summary>
        /// 消费主体Model 数据集
        /// </summary>
        public ObservableRangeCollection<ConsumptionSubjectEntity> ItemsSource { get; set; } = new ObservableRangeCollection<ConsumptionSubjectEntity>();

        /// <summary>
        /// 确认回调
        /// </summary>
        public Action<List<LovTypeDto>> SelectConsumpetionCallback { get; set; }

        /// <summary>
        /// 分页加载状态
        /// </summary>
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// Setting the status is what starts paging: LOADING fetches with the page index advanced
        /// and RELOADING repeats the current index. IDLE, END and FAIL only store the value, so
        /// when the load-more method sets them, no further request starts.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                if (value is LoadMoreStatus.LOADING)
                {
                    LoadMoreAsync(true);

                }
                else if (value is LoadMoreStatus.RELOADING)
                {
                    LoadMoreAsync(false);
                }
            }
        }

        /// <summary>
        /// 启用加载更多
        /// </summary>
        private bool _loadMoreEnable;
        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        /// <summary>
        /// 是否正在刷新
        /// </summary>
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        #endregion

        /// <summary>
        /// 业务服务
        /// </summary>
        private IBaseDataService _baseDataService;

        /// <summary>
        /// 已经选中的消费主体
        /// </summary>
        private List<string> _alreadySelectCodes = new List<string>();

        /// <summary>
        /// 构造
        /// </summary>
        public SelectConsumptionSubjectListViewModel()
        {
            _baseDataService = GetService<IBaseDataService>();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private async void RefreshAsync()
        {
            // A request still pending on the previous source is cancelled, including a load-more,
            // which then ends in its catch with FAIL.
            if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested)
            {
                _singleRequestTokenSource.Cancel();
            }

            _singleRequestTokenSource = new System.Threading.CancellationTokenSource();

            try
            {
                // The backing field is written directly, so this reset raises no change
                // notification.
                _loadMoreEnable = false;
                _pageIndex = 1;
                BeginRefresh();

                LovTypeResultDto result = await _baseDataService.QueryLovValuesAsync(new LovValuesQueryCondition() { LovTypeCodes = new List<string>() { "ConsumingSubject" } }, _singleRequestTokenSource.Token);



                // Selection is restored from _alreadySelectCodes, so codes passed in at page
                // creation or toggled earlier show as ticked after every refresh.
                List<ConsumptionSubjectEntity> oneResult = result?.Items?.Select(item =>
                {
                    return new ConsumptionSubjectEntity(item)
                    {
                        IsSelected = _alreadySelectCodes != null && _alreadySelectCodes.Contains(item.Code)
                    };

                }).ToList();

                // HasMoreItems returns false for any input, so with the shown code this branch is
                // skipped and paging stays disabled after a refresh.
                if (HasMoreItems(oneResult))
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }

                // The old entries are cleared only after the response arrives, so a failed request
                // keeps the previous list on screen.
                ItemsSource.Clear();
                ItemsSource.AddRange(oneResult, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }

            // Outside the try so the refreshing indicator is cleared whether the request succeeded
            // or failed.
            EndRefresh();
        }

        /// <summary>
        /// 加载更多
        /// </summary>
        /// <param name="increasePage"></param>
        private async void LoadMoreAsync(bool increasePage)
        {
            // True when reached through LOADING; a RELOADING retry keeps the index so the same
            // page is asked for again.
            if (increasePage)
            {
                _pageIndex++;
            }

            try
            {
                // Uses the source from the most recent refresh, so a refresh started meanwhile
                // cancels this request.
                LovTypeResultDto result = await _baseDataService.QueryLovValuesAsync(new LovValuesQueryCondition() { LovTypeCodes = new List<string>() { "ConsumingSubject" } }, _singleRequestTokenSource.Token);
                List<ConsumptionSubjectEntity> oneResult = result?.Items?.Select(item =>
                {
                    return new ConsumptionSubjectEntity(item);

                }).ToList();

                ItemsSource.AddRange(oneResult, System.Collections.Specialized.NotifyCollectionChangedAction.Add);

                if (HasMoreItems(oneResult))
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception ex)
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        /// <summary>
        /// 开始刷新
        /// </summary>
        private void BeginRefresh()
        {
            // The check reads IsRefreshing on the calling thread, while the write is posted to the
            // main thread because it drives bound UI state.
            if (!IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = true;
                });
            }
        }

        /// <summary>
        /// 结束刷新
        /// </summary>
        private void EndRefresh()
        {
            if (IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = false;
                });
            }
        }

        /// <summary>
        /// 是否还有更多
        /// </summary>
        /// <param name="oneResult"></param>
        /// <returns></returns>
        private bool HasMoreItems(IList oneResult)
        {
            return false;
        }

        #region Command
        /// <summary>
        /// Collects the ticked entries' LovTypeDto values in list order and hands them to the
        /// callback if one is set, then leaves the page. An empty list is passed when nothing is
        /// ticked.
        /// </summary>
        protected override async void OnCommitClick()
        {
            SelectConsumpetionCallback?.Invoke(ItemsSource.Where(item => { return item.IsSelected; })
                .Select(subject => { return subject.LovTypeDto; }).ToList());
            await NavigationHelper.PopPageAsync();
        }
        /// <summary>
        /// Each tap flips the entry and adds or removes its code, so _alreadySelectCodes matches
        /// the ticks; the next refresh relies on this to restore them.
        /// </summary>
        public ICommand ItemClickCommand => new Command(param =>
        {
            ItemTappedEventArgs flag = param as ItemTappedEventArgs;
            if (flag != null)
            {
                ConsumptionSubjectEntity type = flag.Item as ConsumptionSubjectEntity;
                if (type != null)
                {
                    type.IsSelected = !type.IsSelected;
                    // The Contains checks keep a code from being stored twice when it was already
                    // passed in at page creation.
                    if (type.IsSelected && !_alreadySelectCodes.Contains(type.LovTypeDto.Code))
                    {
                        _alreadySelectCodes.Add(type.LovTypeDto.Code);
                    }
                    else if (!type.IsSelected && _alreadySelectCodes.Contains(type.LovTypeDto.Code))
                    {
                        _alreadySelectCodes.Remove(type.LovTypeDto.Code);
                    }
                }
            }
        });

        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand RefreshCommand => new Command(() =>
        {
            RefreshAsync();
        });

        /// <summary>
        /// 页面创建命令
        /// </summary>
        public ICommand OnPageCreateCommand => new Command(param =>
        {
            // Anything that is not a string sequence is ignored and the page starts with nothing
            // ticked. A repeated call appends to the existing codes rather than replacing them.
            IEnumerable<string> alreadySelectIds = param as IEnumerable<string>;
            if (alreadySelectIds != null)
            {
                _alreadySelectCodes.AddRange(alreadySelectIds);
            }
            RefreshAsync();
        });
        #endregion

        #region Function

        private ConsumptionSubjectEntity GetItemByLovTypeDto(LovTypeDto item)
        {
            return new ConsumptionSubjectEntity(item)
            {
                IsSelected = _alreadySelectCodes != null && _alreadySelectCodes.Contains(item.Code)
            };
        }

        #endregion
    }

    /// <summary>
    /// 消费主体实体
    /// </summary>
    public class ConsumptionSubjectEntity : NotificationObject
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="lovTypeDto"></param>
        public ConsumptionSubjectEntity(LovTypeDto lovTypeDto)
        {
            // The DTO is dereferenced here, so a null entry in the query result throws inside the
            // mapping.
            Name = lovTypeDto.Name;
            LovTypeDto = lovTypeDto;
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// 代号
        /// </summary>
        public LovTypeDto LovTypeDto { get; }
    }
}
