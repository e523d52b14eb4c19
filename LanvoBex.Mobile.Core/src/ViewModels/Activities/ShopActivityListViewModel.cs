/*
 * Loads a shop customer's header details and its activities, split into three tabs (underway, not
 * started, finished) for binding to a tabbed page. Initialize resolves the customer, fills the
 * header and loads the underway tab. Each other tab loads lazily the first time it is selected
 * through TabChangedCommand. SearchAsync groups fetched activities by product line and promotion
 * flag into ShopActivityGroupModel rows, each holding ShopActivityItemModel rows. Searches are
 * serialized by a semaphore, and per-status flags block a repeat search while one for the same
 * status is running. An activity-check sync event re-queries the underway tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class ShopActivityListViewModel : ViewModelBase
    {
        private readonly ICustomerService _customerService;
        private readonly ISfaService _sfaService;
        private readonly ISfaApi _api = RequestApiManager.Current.GetApiClient<ISfaApi>();

        /// <summary>
        /// Sort weight per product line name; names not listed get 0 and so come before the listed
        /// one, whose weight is 1.
        /// </summary>
        private readonly static Dictionary<string, int> _activitySort = new Dictionary<string, int>()
        {
            ["促销员"] = 1,
        };

        /// <summary>
        /// In-flight flag per status, set by SearchAsync; being static, the flags belong to the
        /// type rather than to one view model instance.
        /// </summary>
        private readonly static Dictionary<ActivityStatusEnum, bool> _runningState = new Dictionary<ActivityStatusEnum, bool>()
        {
            [ActivityStatusEnum.Underway] = false,
            [ActivityStatusEnum.Finished] = false,
            [ActivityStatusEnum.NotStarted] = false,
        };
        /// <summary>
        /// Lets only one SearchAsync fetch run at a time, whatever its status.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        public ShopActivityListViewModel()
        {
            _customerService = GetService<ICustomerService>();
            _sfaService = GetService<ISfaService>();
        }

        public long CustomerId { get; set; }

        /// <summary>
        /// Selects the customer kind from the id: 1999999999 gives 1 and 2000000000 gives 2.
        /// Initialize uses 1 for the CP lookup and 2 for the standard lookup, and SearchAsync casts
        /// the value to CustOrStdCustEnum.
        /// </summary>
        private int ShopType => CustomerId < 2000000000 ? 1 : 2;

        private int _status;
        public int Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public ObservableCollection<ShopActivityGroupModel> UnderwayCollection { get; } = new ObservableCollection<ShopActivityGroupModel>();

        public ObservableCollection<ShopActivityGroupModel> NotStartCollection { get; } = new ObservableCollection<ShopActivityGroupModel>();

        public ObservableCollection<ShopActivityGroupModel> FinishedCollection { get; } = new ObservableCollection<ShopActivityGroupModel>();

        public bool UnderwayRunning => _runningState.TryGetValue(ActivityStatusEnum.Underway, false);

        public bool FinishedRunning => _runningState.TryGetValue(ActivityStatusEnum.Finished, false);

        public bool NotStartRunning => _runningState.TryGetValue(ActivityStatusEnum.NotStarted, false);

        private string _customerName;
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        private string _customerCode;
        public string CustomerCode
        {
            get => _customerCode;
            set => SetProperty(ref _customerCode, value);
        }

        private string _customerAddress;
        public string CustomerAddress
        {
            get => _customerAddress;
            set => SetProperty(ref _customerAddress, value);
        }

        /// <summary>
        /// Takes the tab index as a numeric string or an int; any other argument keeps the current
        /// Status. A non-numeric string makes int.Parse throw. The tab-change logic runs only when
        /// the index actually changed.
        /// </summary>
        public ICommand SwitchFilterStatusCommand => new Command(
            args =>
            {
                var oldStatus = Status;
                var status = args switch
                {
                    string str => int.Parse(str),
                    int value => value,
                    _ => Status,
                };
                Status = status;
                if (oldStatus != Status)
                {
                    TabChangedCommand.Execute(new TabSelectionChangedEventArgs()
                    {
                        NewPosition = Status,
                        OldPosition = oldStatus
                    });
                }
            }
        );

        /// <summary>
        /// Loads a tab's data on first visit; positions 0, 1 and 2 map to Underway, NotStarted and
        /// Finished, and other positions do nothing.
        /// </summary>
        public ICommand TabChangedCommand => new AsyncCommand<TabSelectionChangedEventArgs>(async args =>
        {
            // A negative old position is the tab control's initial selection, which Initialize
            // already covers by loading the underway tab itself.
            if (args.OldPosition < 0)
            {
                return;
            }

            switch (args.NewPosition)
            {
                case 0:
                    // A filled collection or a running search means the tab needs no load;
                    // RefreshCommand empties a collection when a reload is wanted.
                    if (UnderwayCollection.Count > 0 || _runningState[ActivityStatusEnum.Underway])
                    {
                        return;
                    }
                    await SearchAsync(ActivityStatusEnum.Underway);
                    break;
                case 1:
                    if (NotStartCollection.Count > 0 || _runningState[ActivityStatusEnum.NotStarted])
                    {
                        return;
                    }

                    await SearchAsync(ActivityStatusEnum.NotStarted);
                    break;
                case 2:
                    if (FinishedCollection.Count > 0 || _runningState[ActivityStatusEnum.Finished])
                    {
                        return;
                    }

                    await SearchAsync(ActivityStatusEnum.Finished);
                    break;
            }
        });

        private ICommand GotoDetailCommand => new Command<ShopActivityItemModel>(model =>
        {
            // NotGotoShop is negated back to the to-store flag, and the decimal CheckCount is
            // truncated to int for the page.
            NavigationHelper.PushPage(() => new ActivityCheckPage(true, model.Id, model.Type, (int)model.CheckCount, model.ApplyCount, !model.NotGotoShop, model.StartTime, model.FinishTime, CustomerId, model.ShopType));
        });

        public override async Task Initialize()
        {
            // Subscribed before the customer lookup, so the handler is registered even when the
            // lookup fails and the page goes back; CancelActivities removes it.
            SyncLite.Instance.AddEvent<ActivityCheckEvent>(ActivityCheckUpdate);

            try
            {
                var customerInfo = ShopType switch
                {
                    1 => (CustomerBaseInfo)await Task.Run(async () => await _customerService.GetCpCustomerAsync(CustomerId, false)),
                    2 => await Task.Run(async () => await _customerService.GetStandardCustomerAsync(CustomerId)),
                    _ => null,
                };

                // A missing customer or a thrown exception both alert and leave the page, and the
                // activity search is skipped.
                if (customerInfo == null)
                {
                    await DialogService.AlertAsync("获取客户信息失败");
                    GobackCommand.Execute(null);
                    return;
                }

                CustomerName = customerInfo.Name;
                CustomerCode = customerInfo.Code;
                CustomerAddress = customerInfo.Address;
            }
            catch (Exception e)
            {
                e.Track();
                await DialogService.AlertAsync("获取客户信息失败");
                GobackCommand.Execute(null);
                return;
            }

            await SearchAsync(ActivityStatusEnum.Underway);
        }

        public override void CancelActivities()
        {
            SyncLite.Instance.RemoveEvent<ActivityCheckEvent>(ActivityCheckUpdate);
            base.CancelActivities();
        }

        /// <summary>
        /// Appends grouped rows to the status's collection instead of replacing them, so callers
        /// that reload must clear first. Errors, including an unexpected status, are caught and
        /// shown as a toast, so the flag reset and semaphore release after the catch run in every
        /// outcome.
        /// </summary>
        private async Task SearchAsync(ActivityStatusEnum status)
        {
            if (_runningState[status])
            {
                return;
            }

            // The flag is set before waiting on the semaphore, so a second call for the same
            // status returns at once instead of queuing behind the first.
            _runningState[status] = true;
            await _semaphoreSlim.WaitAsync(TimeSpan.FromMinutes(3));
            RaisePropertyChanged(nameof(UnderwayRunning), nameof(NotStartRunning), nameof(FinishedRunning));

            try
            {

                // The underway tab comes from the service layer, while the other two call the API
                // directly and unwrap the response through ApiResponseHelper.
                var items = status == ActivityStatusEnum.Underway ? await _sfaService.GetCustActivityAsync(CustomerId, (CustOrStdCustEnum)ShopType, status) : ApiResponseHelper.HandleResponse(await _api.GetCustActivityAsync(CustomerId, (CustOrStdCustEnum)ShopType, status));

                // Items share a group only when both product line and promotion flag match: two
                // non-promotion items of line A and one promotion item of line A give two groups
                // with counts 2 and 1. Groups sort by weight and then by name, and amounts are
                // hidden when the user lacks the activity price permission.
                foreach (var model in items.GroupBy(item => new { item.ProdLineName, item.IsPromotion })
                    .Select(g => new ShopActivityGroupModel()
                    {
                        ProductLineName = g.Key.ProdLineName,
                        Sort = _activitySort.TryGetValue(g.Key.ProdLineName, 0),
                        ActivityCount = g.Count(),
                        IsLongTimePromotion = g.Key.IsPromotion,
                        Amount = g.Sum(t => t.Amount),
                        Items = g.Select(Convert).ToList(),
                        HideAmount = !FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.Customer.Goods.List.Info.Function.Active.ActivePriceCheck)
                    }).OrderBy(t => t.Sort).ThenBy(t => t.ProductLineName).ToList())
                {
                    if (model.Items == null || model.Items.Count == 0)
                    {
                        continue;
                    }

                    // Flags the final row of each group.
                    model.Items[^1].IsLastItem = true;

                    switch (status)
                    {
                        case ActivityStatusEnum.Underway:
                            UnderwayCollection.Add(model);
                            break;
                        case ActivityStatusEnum.NotStarted:
                            NotStartCollection.Add(model);
                            break;
                        case ActivityStatusEnum.Finished:
                            FinishedCollection.Add(model);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(status));
                    }
                }
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("查询失败");
            }

            _runningState[status] = false;
            RaisePropertyChanged(nameof(UnderwayRunning), nameof(NotStartRunning), nameof(FinishedRunning));
            _semaphoreSlim.Release(1);
        }

        /// <summary>
        /// Maps a fetched activity into a row; every row gets a new instance of GotoDetailCommand,
        /// because that getter builds one on each read.
        /// </summary>
        private ShopActivityItemModel Convert(CustActivityItemDto dto) => new ShopActivityItemModel()
        {
            NotGotoShop = !dto.IsToStore,
            Type = dto.BillTypeId,
            ActivityName = dto.ActivityName,
            ActivityCode = dto.BGAactapplyNo,
            ApplyCount = dto.ApplyCount,
            CheckCount = (decimal)dto.CheckCount,
            CheckTimes = dto.ActivityCheckCount,
            CustomerName = dto.Name,
            FinishTime = dto.EndDate,
            StartTime = dto.BeginDate,
            ProductBranchName = dto.BrandName,
            ProductBreedName = dto.BreedName,
            ProductLineName = dto.ProdLineName,
            Id = dto.ActivityId,
            CustomerId = dto.Id,
            ShopType = (int)dto.Type,
            TapCommand = GotoDetailCommand,
        };

        /// <summary>
        /// Any activity-check event reloads only the underway tab, going through RefreshCommand so
        /// the old rows are cleared first.
        /// </summary>
        private void ActivityCheckUpdate(ActivityCheckEvent activityCheckEvent)
        {
            RefreshCommand?.Execute(ActivityStatusEnum.Underway.ToString());
        }

        /// <summary>
        /// Takes a status name, matched case-insensitively; an unknown name makes Enum.Parse throw.
        /// The collection is cleared before the search, so the tab shows empty until the new rows
        /// arrive.
        /// </summary>
        public ICommand RefreshCommand => new AsyncCommand<string>(async args =>
        {
            var status = Enum.Parse<ActivityStatusEnum>(args, true);

            switch (status)
            {
                case ActivityStatusEnum.Underway:
                    UnderwayCollection.Clear();
                    break;
                case ActivityStatusEnum.NotStarted:
                    NotStartCollection.Clear();
                    break;
                case ActivityStatusEnum.Finished:
                    FinishedCollection.Clear();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(status));
            }

            await SearchAsync(status);
        });
    }

    /// <summary>
    /// One product line and promotion group in a tab, with its activity count, total amount and
    /// rows.
    /// </summary>
    public class ShopActivityGroupModel : NotificationObject
    {
        public string ProductLineName { get; set; }
        public int ActivityCount { get; set; }
        public decimal Amount { get; set; }
        public bool HideAmount { get; set; }
        public List<ShopActivityItemModel> Items { get; set; }
        public bool IsLongTimePromotion { get; set; }
        /// <summary>
        /// Groups start expanded; ChangeDetailVisibilityCommand flips the state, and only this
        /// property raises change notification.
        /// </summary>
        private bool _showDetail = true;
        public bool ShowDetail
        {
            get => _showDetail;
            set => SetProperty(ref _showDetail, value);
        }

        public int Sort { get; set; }

        public ICommand ChangeDetailVisibilityCommand => new Command(() =>
        {
            ShowDetail = !ShowDetail;
        });
    }

    public class ShopActivityItemModel : NotificationObject
    {
        public long Id { get; set; }
        public long CustomerId { get; set; }
        public int ShopType { get; set; }
        public bool NotGotoShop { get; set; }
        public int CheckTimes { get; set; }
        public string CustomerName { get; set; }
        public string ProductBreedName { get; set; }
        public string ProductLineName { get; set; }
        public string ProductBranchName { get; set; }
        public string ActivityName { get; set; }
        public string ActivityCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime FinishTime { get; set; }

        public decimal CheckCount { get; set; }

        public decimal ApplyCount { get; set; }

        public long Type { get; set; }

        /// <summary>
        /// Set by SearchAsync on the final row of each group.
        /// </summary>
        public bool IsLastItem { get; set; }

        /// <summary>
        /// Set by Convert to the page's detail navigation, which receives this row as its argument.
        /// </summary>
        public ICommand TapCommand { get; set; }
    }
}
