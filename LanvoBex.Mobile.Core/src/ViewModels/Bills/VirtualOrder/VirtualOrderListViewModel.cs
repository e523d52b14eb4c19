/*
 * Drives a screen listing subsidiary orders grouped by date, filtered by bill-type, status and
 * business-line buttons, an allocation toggle, a date range and a text search. RefreshAsync builds
 * a query from the current filters and fetches per-date summaries. It then rebuilds GroupOrders
 * and expands the first group. Each group pages its own items through LoadDataAsync, which reuses
 * GenerateQueryDto pinned to that group's date. Filter button handlers are attached in the
 * constructor and detached in ReleaseManagedResources. A second class opens a product-modify popup
 * and restores the item's selection afterwards unless the popup was submitted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Localizations;
using MvvmCross;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    public class VirtualOrderListViewModel : ViewModelBase, IVirtualViewModel
    {
        /// <summary>
        /// Values that GenerateQueryDto compares SearchType against; the customer-name option is
        /// the one marked selected at start.
        /// </summary>
        private const string TypeCustomerName = "CustomerName";
        private const string TypeBillNo = "BillNO";
        private bool _isRefreshing;
        private bool _isFilterOpen;
        private bool? _isFilterAllocate;
        internal ISubsidiaryOrderService _orderService;
        internal ISedoOrderService _sedoOrderService;
        private DateTime? _selectStartTime;
        private DateTime? _selectEndTime;
        private string _selectStartTimeStr;
        private string _selectEndTimeStr;

        public List<FilterButtonModel<BusinessLineEnum>> BusinessLines { get; } = new List<FilterButtonModel<BusinessLineEnum>>()
        {
            new FilterButtonModel<BusinessLineEnum>("餐饮业务线", BusinessLineEnum.Restaurant),
            new FilterButtonModel<BusinessLineEnum>("消费品业务线", BusinessLineEnum.ConsumerGoods)
        };

        public List<FilterButtonModel<SedoBillTypeSubId>> BillTypes { get; } = new List<FilterButtonModel<SedoBillTypeSubId>>()
        {
            new FilterButtonModel<SedoBillTypeSubId>("正常销售", SedoBillTypeSubId.SubS),
            new FilterButtonModel<SedoBillTypeSubId>("销售退货", SedoBillTypeSubId.SubR),
        };

        public List<FilterButtonModel<SedoStatus>> Status { get; } = new List<FilterButtonModel<SedoStatus>>()
        {
            new FilterButtonModel<SedoStatus>(Resource.OrderCreate, SedoStatus.Created),
            new FilterButtonModel<SedoStatus>(Resource.OrderExamine, SedoStatus.Approved),
            new FilterButtonModel<SedoStatus>(Resource.OrderPosting, SedoStatus.Posted),
            new FilterButtonModel<SedoStatus>(Resource.OrderWriteOff, SedoStatus.VerificateDoing),
            new FilterButtonModel<SedoStatus>(Resource.OrderWriteOffAlready, SedoStatus.Verificated),
            new FilterButtonModel<SedoStatus>(Resource.OrderDestroy, SedoStatus.Deleted)
        };

        public List<SearchType> SearchTypes { get; } = new List<SearchType>()
        {
            new SearchType()
            {
                Name = "客户名称",
                Type = TypeCustomerName,
                IsSelected = true
            },
            new SearchType()
            {
                Name = "订单号",
                Type = TypeBillNo
            },
        };

        public ObservableRangeCollection<VirtualOrderGroupModel> GroupOrders { get; } = new ObservableRangeCollection<VirtualOrderGroupModel>();

        public VirtualOrderListViewModel() : base()
        {
            _orderService = this.GetService<ISubsidiaryOrderService>();
            // Built directly, while _orderService is resolved through GetService.
            _sedoOrderService = new SedoOrderService();
            // Field initializers have already filled BillTypes, Status and BusinessLines, so the
            // handlers can be attached here.
            InitFilters();
        }

        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        /// <summary>
        /// 搜索类型
        /// </summary>
        private string SearchType { get; set; }

        public string StartTimeStr
        {
            get => _selectStartTimeStr;
            set => SetProperty(ref _selectStartTimeStr, value);
        }
        public string EndTimeStr
        {
            get => _selectEndTimeStr;
            set => SetProperty(ref _selectEndTimeStr, value);
        }
        public DateTime? StartTime
        {
            get => _selectStartTime;
            set
            {
                SetProperty(ref _selectStartTime, value);
                // Keeps the display string in step with the date, where "/" in the format becomes
                // the current culture's date separator; null clears the string to empty.
                if (value != null) StartTimeStr = value.Value.ToString("yyyy/MM/dd");
                else StartTimeStr = "";
            }
        }

        public DateTime? EndTime
        {
            get => _selectEndTime;
            set
            {
                SetProperty(ref _selectEndTime, value);
                if (value != null) EndTimeStr = value.Value.ToString("yyyy/MM/dd");
                else EndTimeStr = "";
            }
        }

        /// <summary>
        /// Plain property without change notification; it is read only when a query is built.
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// Tri-state filter: null sends no allocation condition, and true or false is passed as
        /// IsAllocated.
        /// </summary>
        public bool? IsFilterAllocate
        {
            get => _isFilterAllocate;
            set => SetProperty(ref _isFilterAllocate, value);
        }

        private void InitFilters()
        {
            foreach (var f in BillTypes)
            {
                f.ButtonSelected += BillTypeSelected;
            }
            
            foreach (var f in Status)
            {
                f.ButtonSelected += StateSelected;
            }
            
            foreach (var f in BusinessLines)
            {
                f.ButtonSelected += OnBusinessLineSelected;
            }
        }

        /// <summary>
        /// Only flips the clicked button; the selection takes effect when GenerateQueryDto next
        /// reads GetSelectedData, not immediately.
        /// </summary>
        private void StateSelected(object sender, FilterButtonModel<SedoStatus> e)
        {
            e.IsSelected = !e.IsSelected;
        }
        
        private void BillTypeSelected(object sender, FilterButtonModel<SedoBillTypeSubId> e)
        {
            e.IsSelected = !e.IsSelected;
        }

        private void OnBusinessLineSelected(object sender, FilterButtonModel<BusinessLineEnum> e)
        {
            e.IsSelected = !e.IsSelected;
        }

        /// <summary>
        /// Computed on every read: a null or non-positive id enables search, so null or 0 enables
        /// it and 5 disables it.
        /// </summary>
        public bool IsSearchEnabled => SubsidiaryCustomerId == null || SubsidiaryCustomerId <= 0;

        public bool IsLogin => AuthorizationServices.HadToken;

        public long? SubsidiaryCustomerId { get; set; }

        public string SubsidiaryCustomerName { get; set; }

        public bool IsSubsidiaryCustomerAllocate { get; private set; }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// Each read of these getters creates a new Command instance.
        /// </summary>
        public ICommand ResetQueryCommand => new Command(ResetQuery);

        public ICommand RefreshCommand => new Command(RefreshOrder);

        /// <summary>
        /// Passing null makes SearchType an empty string, which GenerateQueryDto routes to its
        /// default branch, so SearchText is sent as BillNo.
        /// </summary>
        public ICommand TextClearCommand => new Command(() => SearchCommand?.Execute(null));

        public ICommand SearchCommand => new Command<SearchArg>((arg) =>
        {
            SearchType = arg?.SearchType?.Type ?? "";
            RefreshOrder();
        });

        public ICommand SelectAllocateCommand => new Command<string>((allocateStr) =>
        {
            // Accepts "true"/"false" in any letter case; any other text leaves the filter
            // unchanged.
            if (!bool.TryParse(allocateStr, out var allocate)) return;
            // Tapping the active value clears the filter. For example, with true active, tapping
            // "true" gives null and tapping "false" gives false.
            if (IsFilterAllocate == allocate)
            {
                IsFilterAllocate = null;
            }
            else
            {
                IsFilterAllocate = allocate;
            }
        });

        private TabViewModel _tabViewModel;
        public TabViewModel TabViewModel
        {
            get => _tabViewModel;
            set => SetProperty(ref _tabViewModel, value);
        }

        /// <summary>
        /// The customer context is stored before refreshing, so the first query already carries
        /// SubsidiaryCustId. If groups are already loaded, no refresh runs and the list is kept.
        /// </summary>
        public void Init(long? customerId = null, string customerName = null, bool isSubsidiaryCustomerAllocate = false)
        {
            SubsidiaryCustomerName = customerName;
            SubsidiaryCustomerId = customerId;
            IsSubsidiaryCustomerAllocate = isSubsidiaryCustomerAllocate;
            if (!GroupOrders.Any()) RefreshOrder();

        }

        private async Task RefreshAsync()
        {
            BeginRefresh();
            try
            {
                // Only the date parts are sent. The summary request uses the base class's
                // cancellation token.
                var orders = await _orderService.GetDatesAsync(GenerateQueryDto(StartTime?.Date, EndTime?.Date), RequestCancellationTokenSource.Token);

                GroupOrders.Clear();
                // Each group gets LoadDataAsync as its item loader, so later paging reuses the
                // filters that are current at that time.
                GroupOrders.AddRange(orders?.Select(summary => new VirtualOrderGroupModel(summary.Date, summary.TotalAmount, LoadDataAsync)), NotifyCollectionChangedAction.Add);
                if (GroupOrders.Any())
                {
                    // Expansion waits 200 ms after the list is filled. ExpandAsync is started
                    // without being awaited.
                    await Task.Delay(200);
                    GroupOrders[0].ExpandAsync();
                }
            }
            catch (Exception e)
            {
                // Failures are shown as a toast and swallowed, so control still reaches EndRefresh
                // below.
                Message(GetMessageForHttpException(e));
            }

            EndRefresh();
        }

        public void DialogLoading(string message) => DialogService.ShowLoading(message);

        public void Message(string message) => DialogService.Toast(message);

        /// <summary>
        /// Starts RefreshAsync without awaiting it; errors inside its try block are reported there.
        /// </summary>
        public void RefreshOrder() => RefreshAsync();

        public async Task<bool> Alert(string title, string message)
        {
            // The result is true when the user commits and false when they cancel. It is returned
            // only after one of the two callbacks sets it.
            var completionSource = new TaskCompletionSource<bool>();
            await new AlertMessagePage(title, message, true)
            {
                CommitCallback = () =>
                {
                    completionSource.SetResult(true);
                },
                CancelCallback = () =>
                {
                    completionSource.SetResult(false);
                }
            }.ShowAsync();
            return await completionSource.Task;
        }

        public void HideLoading() => DialogService.HideLoading();

        /// <summary>
        /// Removes exactly the handlers added in InitFilters, one loop per button list.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
            foreach (var f in BillTypes)
            {
                f.ButtonSelected -= BillTypeSelected;
            }

            foreach (var f in Status)
            {
                f.ButtonSelected -= StateSelected;
            }
            
            foreach (var f in BusinessLines)
            {
                f.ButtonSelected -= OnBusinessLineSelected;
            }

        }

        /// <summary>
        /// Clears button selections, the allocation filter and both dates, which also empties the
        /// date strings. SearchText and SearchType are kept, and no refresh is triggered.
        /// </summary>
        private void ResetQuery()
        {
            BillTypes.Reset();
            Status.Reset();
            BusinessLines.Reset();
            IsFilterAllocate = null;
            StartTime = null;
            EndTime = null;
        }

        /// <summary>
        /// 加载分组数据
        /// </summary>
        protected async Task<IEnumerable<VirtualOrderItemModel>> LoadDataAsync(LoadArg loadArg, CancellationToken cancellationToken = default) => await _orderService.SearchAsync(GenerateQueryDto(loadArg.Date, loadArg.Date), new QueryPageParams()
        {
            PageNum = loadArg.PageNumber,
            PageSize = loadArg.PageSize
        }, cancellationToken).ContinueWith((task) => task.Result?.Select((r) => new VirtualOrderItemModel(this, r)).ToList(), cancellationToken);

        /// <summary>
        /// Null from GetSelectedData leaves the matching list null through the ?. operator. Group
        /// loads pass the same date as start and end.
        /// </summary>
        private SubsidiaryOrderQueryDto GenerateQueryDto(DateTime? startTime, DateTime? endTime)
        {
            var queryDto = new SubsidiaryOrderQueryDto()
            {
                BeginBillDate = startTime,
                EndBillDate = endTime,
                BillTypeSubIds = BillTypes.GetSelectedData()?.Select(b => (long)b).ToList(),
                BillStatus = Status.GetSelectedData()?.Cast<int>().ToList(),
                IsAllocated = IsFilterAllocate,
                SubsidiaryCustId = SubsidiaryCustomerId,
                BusinessLineIds = BusinessLines.GetSelectedData()?.Select(t=>(long)t).ToList()
            };
            // A null or customer-name type searches by customer, and every other value, including
            // an empty string, searches by bill number.
            switch (SearchType)
            {
                case TypeCustomerName:
                case null:
                    queryDto.SubsidiaryCust = SearchText;
                    break;
                default:
                    queryDto.BillNo = SearchText;
                    break;
            }

            return queryDto;
        }

        private void BeginRefresh()
        {
            // Setting the flag is queued to the main thread, and repeated calls while a refresh is
            // shown do nothing.
            if (IsRefreshing) return;
            Device.BeginInvokeOnMainThread(() => IsRefreshing = true);
        }

        private void EndRefresh()
        {
            // Cleared on the calling thread, and only when it is currently set.
            if (IsRefreshing) IsRefreshing = false;
        }

        public ISedoOrderService SedoOrderService => _sedoOrderService;

        public ISubsidiaryOrderService SubsidiaryOrderService => _orderService;
    }

    /// <summary>
    /// Product detail whose buy action opens a modify popup for a subsidiary order, passing this
    /// model's product id, item type and business line; zero is passed for the customer,
    /// distributor, company and branch ids.
    /// </summary>
    public class VirtualOrderProductDetailViewModel : ProductDetailViewModelBase
    {
        public OrderItemType OrderItemType { get; set; }
        public BusinessLineEnum BusinessLine { get; set; }
        
        public override ICommand BuyCommand => new AsyncCommand(async () =>
        {
            // Remembers whether the item was selected before buying, so the popup's outcome can
            // decide whether to undo the selection made next.
            var originSelection = Item.IsSelected;
            if (!Item.IsSelected)
            {
                Item.SelectCommand.Execute(null);
            }

            var popup = new ProductModifyPage(customerId: 0L, productId: Id, distributorId: 0L, companyId: 0L, branchId: 0L, orderType: OrderTypeEnum.SubsidiaryOrder, OrderItemType, BusinessLine);
            // A submit marks the selection as one to keep.
            popup.Submitted += (sender, args) =>
            {
                originSelection = true;
            };
            // Trace: for an item that was not selected, the popup selects it; on close without
            // submit, SelectCommand runs again, and after a submit it is left alone.
            popup.Disappeared += (sender, args) =>
            {
                if (!originSelection)
                {
                    Item.SelectCommand.Execute(null);
                }
            };

            await NavigationHelper.PushPopupAsync(popup);
        });
    }
}
