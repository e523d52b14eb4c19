/*
 * Lets the user search terminal customers that carry map POI data, page through the results and
 * pick one to link to the store in SourceTerminalCust. SearchCommand resets paging and selection,
 * then LoadAsync fetches pages of 20 and appends them to Items. Each item gets a selectability
 * check, which applies a distance limit and the POI's link status, and a fallback that explains a
 * refused selection. Selecting an item clears every other item, records the pick in Associate and
 * shows the submit button. SubmitCommand passes the selected POI to NextAction. A semaphore
 * serializes loads, and the current cancellation source lets a new search discard the results of
 * an older one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.DailyChemical;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Service.Implements.Remote;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class SelectTerminalCustAmapPoiViewModel: ViewModelBase
    {
        readonly ICustomerApi _api = RequestApiManager.Current.GetApiClient<ICustomerApi>();
        /// <summary>
        /// With one slot, page loads run one at a time, so PageNumber and Items are updated in
        /// order.
        /// </summary>
        readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        readonly ICustomerService _customerService = new CustomerService();
        public ListQueryCondition SearchRequest { get; } = new ListQueryCondition();

        /// <summary>
        /// Holds the POI chosen through selection. A new search clears it.
        /// </summary>
        AmapPoiAssociateDto Associate { get; } = new AmapPoiAssociateDto();

        public ObservableRangeCollection<SelectableItemModel<AmapPoiCustomerDto>> Items { get; } = new ObservableRangeCollection<SelectableItemModel<AmapPoiCustomerDto>>() ;


        /// <summary>
        /// The largest distance allowed between the source store and a chosen POI, used by
        /// IsInValidRegion.
        /// </summary>
        const int MAX_DISTANCE_RANGE = 1000; // meter

        /// <summary>
        /// Receives the chosen POI on submit.
        /// </summary>
        internal Func<AmapPoiAssociateDto, Task> NextAction { get; set; }
        /// <summary>
        /// When false, POIs with status 1, 2 or 3 cannot be selected.
        /// </summary>
        internal bool AllowSelectLinked { get; set; } 

        private bool _isShowSubitButton;
        public bool IsShowSubitButton { get => _isShowSubitButton; set => SetProperty(ref _isShowSubitButton, value); }


        CancellationTokenSource Cancellation { get; set; }
        private string _keyword;
        private string _notAvailableReason;
        private string _notAvailableRemark;
        private bool _isHasMoreDate = true;

        public string Keyword { get => _keyword; set => SetProperty(ref _keyword, value); }

        public string NotAvailableReason { get =>_notAvailableReason; set => SetProperty(ref _notAvailableReason, value); }
        public string NotAvailableRemark { get=> _notAvailableRemark; set => SetProperty(ref _notAvailableRemark, value); }

        /// <summary>
        /// 待关联的终端门店
        /// </summary>
        public SourceTerminalCust SourceTerminalCust { get; set; }

        public bool IsHasMoreDate {
            get => _isHasMoreDate;
            set => SetProperty(ref _isHasMoreDate, value);
        }

        /// <summary>
        /// Keyed checks for link-status cases. The keys "branch_rel_status_2" and
        /// "branch_rel_status_3" must be present when items with those statuses are checked,
        /// because the dictionary indexer throws for a missing key.
        /// </summary>
        internal Dictionary<string, Func<AmapPoiCustomerDto, AmapStatusChecker>> ErrorMessages { get; set; }

        /// <summary>
        /// Builds a new request that contains only the first selected item's data. It expects
        /// exactly one selected item, which the submit button's visibility is meant to ensure.
        /// </summary>
        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            var model = new AmapPoiAssociateDto
            {
                AmapPoiCustomer = Items.FirstOrDefault(t => t.IsSelected).Data
            };
            await NextAction(model);
        });

        public ICommand SearchCommand => new AsyncCommand(async () =>
        {
            // Cancelling the previous source makes a load still awaiting its response drop its
            // results when it returns, instead of appending them to the new list.
            Cancellation?.Cancel();
            // Setting PageNumber to 1 means the next load requests page 1. After the load
            // succeeds, PageNumber is advanced to 2.
            PageNumber = 1;
            IsShowSubitButton = false;
            Items.Clear();
            Associate.AmapPoiCustomer = null;
            Associate.AmapId = null;
            await LoadAsync();
        });

        private ListQueryCondition GenerateQueryCondition(double? lat, double? lng)
        {
            // IsResetSelect is true only for the first page. Keyword filters by code or name
            // around the search location.
            return new ListQueryCondition()
            {
                PageNum = this.PageNumber,
                PageSize = 20,
                CodeOrName = Keyword,
                Longitude = lng,
                Latitude = lat,
                CustChannelTypeIds = new List<long>() { 1 },
                IsResetSelect = PageNumber == 1,
                IsRelationAmap = false,
                IsWelnoto = true
            };
        }

        public ICommand LoadMoreCommand => new AsyncCommand(async () =>
        {
            await LoadAsync();
        });

        private int PageNumber { get; set; }
        /// <summary>
        /// Paging trace: after a search PageNumber is 1, so page 1 is requested and PageNumber
        /// becomes 2. The next LoadMore requests page 2 and leaves PageNumber at 3. PageNumber
        /// advances only when the load succeeds.
        /// </summary>
        public virtual async Task LoadAsync()
        {
            try
            {
                IsBusy = true;
                await _semaphoreSlim.WaitAsync();
                // Each load gets its own cancellation source and also publishes it as
                // Cancellation, so only a later search can cancel it.
                var cancellation = Cancellation = new CancellationTokenSource();
                var pageNumber = this.PageNumber + 1;
                var condition = GenerateQueryCondition(SearchRequest.Latitude, SearchRequest.Longitude);
                var response = await _customerService.QueryCpCustomerListAsync(condition);
                // Checked after the response arrives, so a search started in the meantime makes
                // this page be discarded through the silent OperationCanceledException catch.
                cancellation.Token.ThrowIfCancellationRequested();
                var dataList = response.Items.Select(t => new AmapPoiCustomerDto
                {
                    // 公共部分                    
                    AmapId = t.AMapPoiId,
                    StdCustId = t.StdCustId,
                    Address = t.Address,
                    Name = t.Name,
                    Status = t.AmapCustomerStatus,
                    IsInScopedRegion = true,
                    CustTypeName = t.CustTypeName,
                    Latitude = t.Latitude,
                    Longitude = t.Longitude,
                    Distance = CalcuateDistanceFromCurrentLocation(t.Latitude, t.Longitude)
                }).ToList();
                // More pages are assumed as long as the last page returned at least one row. An
                // empty page stops further loading.
                IsHasMoreDate = dataList.Count > 0;
                // Items start unselected. Their validity follows IsInScopedRegion, which is set to
                // true for every row built above.
                var dataSource = dataList.Select(t => new SelectableItemModel<AmapPoiCustomerDto>(t, false, OnItemSelectionChanged)
                {
                    IsValid = t.IsInScopedRegion,
                    SelectableCheck = CheckAmapPoiCustomerSelectable,
                    FallbackAction = SelectFallbackAsync
                }).ToList();
                Items.AddRange(dataSource);
                PageNumber = pageNumber;
            }
            catch (OperationCanceledException ex)
            { }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast(ex.GetPromptMessage());
            }
            finally
            {
                _semaphoreSlim.Release();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns -1 when the row has no coordinates or sits at (0, 0). A missing search location
        /// is treated as 0, 0.
        /// </summary>
        private double CalcuateDistanceFromCurrentLocation(double? lat, double? lng)
        {
            if (lat == null || lng == null || (lat == 0 && lng == 0))
                return -1;

            return LocationHelper.CalculateDistance(SearchRequest.Latitude.GetValueOrDefault(), SearchRequest.Longitude.GetValueOrDefault(), lat.Value, lng.Value);
        }

        /// <summary>
        /// Without source store coordinates the distance rule is skipped. Otherwise the POI must be
        /// within MAX_DISTANCE_RANGE. For example, a distance of 1200 returns false and 800 returns
        /// true. A POI missing coordinates is measured as if it were at 0, 0.
        /// </summary>
        bool IsInValidRegion(AmapPoiCustomerDto model)
        {
            if (this.SourceTerminalCust?.Latitude == null || this.SourceTerminalCust?.Longitude == null)
            {
                return true;
            }
            var distance = LanvoBex.Mobile.Core.Helpers.LocationHelper.CalculateDistance(this.SourceTerminalCust.Latitude.Value,
                         this.SourceTerminalCust.Longitude.Value, model.Latitude.GetValueOrDefault(), model.Longitude.GetValueOrDefault());
            return distance <= MAX_DISTANCE_RANGE;

        }

        /// <summary>
        /// The checks run in order: distance first, then the link-status check for BranchRelStatus
        /// 2 or 3, then the POI Status. The first refusal returns false.
        /// </summary>
        async Task<bool> CheckAmapPoiCustomerSelectable(AmapPoiCustomerDto model)
        {
            // 5. 当为终端客户时，且选择的高德POI与所勾选门店信息地址距离大于1KM时，提示不允许关联
            if (!IsInValidRegion(model))
            {
                return false;
            }

            switch (model.BranchRelStatus)
            {
                // 6. 高德POI为2-已被关联，且选中的高德POI已关联的客户与所勾选门店为同一个门店时，
                // 提示 “该门店已经关联了该高德地址，是否取消关联？”点击“确定”后高德POI重置为未关联状态，功能结束
                case 2:
                    // A null function or a null checker skips this check. With a message, the user
                    // must confirm. After that, GoOn still decides whether to continue.
                    var checker = ErrorMessages["branch_rel_status_2"]?.Invoke(model);
                    if (checker != null)
                    {

                        if (!string.IsNullOrEmpty(checker.Message))
                        {
                            var confirm = await NavigationHelper.ShowConfirmAsync("提示", checker.Message, false);
                            if (!confirm) return false;
                        }
                        if (!checker.GoOn) return false;
                    }

                    break;
                // 7. 高德POI为3-被其他客户关联，且选中的高德POI已关联的客户与所勾选门店非同一个门店时，
                // 提示“该门店不允许关联，以下门店已经关联该高德地址，是否继续关联？”，点击“确定”，
                // 将该高德地址关联指定门店（客户）
                case 3:
                    checker = ErrorMessages["branch_rel_status_3"]?.Invoke(model);
                    if (checker != null)
                    {

                        if (!string.IsNullOrEmpty(checker.Message))
                        {
                            // For status 3, a message always ends in refusal after the alert.
                            // Without a message, GoOn decides.
                            await NavigationHelper.ShowAlertAsync("提示", checker.Message, false);
                            return false;
                        }
                        if (!checker.GoOn) return false;
                    }

                    break;
            }

            // 8. 高德POI为1,2,3状态时，仅在允许选择已关联门店时可选择
            switch (model.Status)
            {
                // A null or 0 status is always selectable, 1 to 3 depend on AllowSelectLinked, and
                // any other value is refused.
                case null:
                case 0: // 1. 未标准的做法： 允许
                    return true;
                case 1: // 2. 已标准的未关联的做法
                case 2: // 3. 已关联待终端客户的做法
                case 3: // 4. 终端客户已经被其他门店关联的做法
                    return AllowSelectLinked;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs when a selection is refused and tells the user why. The distance alert ends the
        /// method. The region and linked-status toasts can both appear.
        /// </summary>
        async Task SelectFallbackAsync(AmapPoiCustomerDto model)
        {
            // 5. 当为终端客户时，且选择的高德POI与所勾选门店信息地址距离大于1KM时，提示不允许关联
            if (!IsInValidRegion(model))
            {
                await NavigationHelper.ShowAlertAsync("提示", "该门店与待关联门店:" + this.SourceTerminalCust?.CustName + "位置距离超过1KM，无法关联");
                return;
            }

            // 1. C: 门店不在当前区域时，友好提示： 该门店不在当前区域
            if (!model.IsInScopedRegion)
            {
                DialogService.Toast("该门店不在当前区域");
            }

            switch (model.Status)
            {
                // 2. C：已标准或已关联的门店，不允许选择已关联门店时提示已经关联了标准门店
                case 1:
                case 2:
                case 3:
                    if (!AllowSelectLinked)
                        DialogService.Toast("该门店已经关联了标准门店");
                    break;
            }
        }

        /// <summary>
        /// Enforces single selection. Only the matching item is selected, and only if it is valid,
        /// whatever the selection argument says.
        /// </summary>
        void OnItemSelectionChanged(bool selection, AmapPoiCustomerDto model)
        {
            foreach (var item in Items)
            {
                item.IsSelected = item.IsValid && item.Data == model;
            }

            // Coordinates that are null or exactly 0 count as missing. Such a POI stays
            // highlighted but hides the submit button and is not recorded in Associate.
            if (model.Latitude is null or 0 || model.Longitude is null or 0)
            {
                IsShowSubitButton = false;
                DialogService.Toast("该门店定位不存在");
                return;
            }
            NotAvailableReason = NotAvailableRemark = null;
            Associate.AmapPoiCustomer = model;
            IsShowSubitButton = true;
        }

       
    }



    /// <summary>
    /// The store to be linked. CustName appears in the distance alert, and a missing Latitude or
    /// Longitude turns off the distance check.
    /// </summary>
    public class SourceTerminalCust
    {
        public long CustId { get; set; }
        public string CustName { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }
}
