/*
 * Lets the user search for nearby Amap points of interest page by page, shows them as selectable
 * items and hands the chosen point (or a reason why none fits) to a caller-supplied NextAction.
 * SearchCommand resets paging and selection, then LoadAsync fetches one page of 10, adds
 * branch-relation data through SettleRelation, and wraps each result in a SelectableItemModel.
 * Each wrapped item carries the selection callback, the check that decides whether it may be
 * picked, and the fallback that explains a refusal. Loads are serialized by a semaphore and share
 * one timeout-bound CancellationTokenSource that a new search cancels. Choosing an item toggles
 * SelectedPoiId, while FeedbackCommand records a reason and remark instead and clears any chosen
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Refit;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// Result of an ErrorMessages callback: Message is shown to the user, and GoOn tells
    /// CheckAmapPoiCustomerSelectable whether selection may continue.
    /// </summary>
    public class AmapStatusChecker
    {
        public string Message { get; set; }
        public bool GoOn { get; set; }
    }

    public class AmapPoiPickViewModel : ViewModelBase
    {
        #region fields

        /// <summary>
        /// Resolved once when the view model is constructed and used for the search request and
        /// both relation lookups.
        /// </summary>
        private readonly IAmapApi _api = RequestApiManager.Current.GetApiClient<IAmapApi>();
        /// <summary>
        /// Its Latitude and Longitude are the reference point for distances, and Keywords and
        /// BranchId are written here before requests are sent.
        /// </summary>
        internal AmapPoiSearchRequest SearchRequest { get; } = new AmapPoiSearchRequest();

        /// <summary>
        /// Collects the outcome that FeedbackCommand passes to NextAction; selection changes and
        /// new searches also reset its AmapId and AmapPoiCustomer.
        /// </summary>
        private AmapPoiAssociateDto Associate { get; } = new AmapPoiAssociateDto();

        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Must be set before SubmitCommand or FeedbackCommand runs, because both invoke it without
        /// a null check.
        /// </summary>
        internal Func<AmapPoiAssociateDto, Task> NextAction { get; set; }

        /// <summary>
        /// Decides whether points whose Status is 1, 2 or 3 may still be selected.
        /// </summary>
        internal bool AllowSelectLinked { get; set; }

        private bool _enableFeedback = true;
        public bool EnableFeedback
        {
            get => _enableFeedback;
            set => SetProperty(ref _enableFeedback, value);
        }

        /// <summary>
        /// 业务线 - 不同的业务线走不同的接口
        /// </summary>
        public BusinessLineEnum BusinessLine { get; set; } = BusinessLineEnum.Default;

        /// <summary>
        /// 分店Id
        /// </summary>
        internal long BranchId { get; set; }

        /// <summary>
        /// 不同业务线接口的错误消息回调
        /// </summary>
        internal Dictionary<string, Func<AmapPoiCustomerDto, AmapStatusChecker>> ErrorMessages { get; set; }

        /// <summary>
        /// Last page loaded successfully; 0 means none yet, so the next load asks for page 1.
        /// </summary>
        private int PageNumber { get; set; }

        #endregion

        #region notifiable properties

        private string _selectedPoiId;
        public string SelectedPoiId
        {
            get => _selectedPoiId;
            set => SetProperty(ref _selectedPoiId, value, () =>
            {
                // The getter builds a new AsyncCommand each time, so raising this change makes
                // bindings fetch a fresh command whose can-execute reflects the new selection.
                RaisePropertyChanged(new string[] { nameof(SubmitCommand) });
            });
        }

        private bool _isSearchWithKeywords;
        public bool IsSearchWithKeywords
        {
            get => _isSearchWithKeywords;
            set => SetProperty(ref _isSearchWithKeywords, value);
        }

        /// <summary>
        /// Null between loads; LoadAsync creates it and its finally block disposes it and clears
        /// it.
        /// </summary>
        private CancellationTokenSource Cancellation { get; set; }

        public ObservableRangeCollection<SelectableItemModel<AmapPoiCustomerDto>> Items { get; } = new ObservableRangeCollection<SelectableItemModel<AmapPoiCustomerDto>>();

        private string _keyword;
        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);

        }

        private string _notAvailableReason;
        public string NotAvailableReason
        {
            get => _notAvailableReason;
            set => SetProperty(ref _notAvailableReason, value);
        }

        private string _notAvailableRemark;
        public string NotAvailableRemark
        {
            get => _notAvailableRemark;
            set => SetProperty(ref _notAvailableRemark, value);
        }

        /// <summary>
        /// Starts true, becomes false once a page comes back empty.
        /// </summary>
        public bool IsHasMoreDate
        {
            get => _isHasMoreDate;
            set => SetProperty(ref _isHasMoreDate, value);
        }

        #endregion

        #region commands

        /// <summary>
        /// Can execute only while a point is selected, so the feedback path, not this command, is
        /// what carries a not-found reason.
        /// </summary>
        public ICommand SubmitCommand
        {
            get => new AsyncCommand(async () =>
            {
                if (string.IsNullOrWhiteSpace(SelectedPoiId) && string.IsNullOrWhiteSpace(NotAvailableReason))
                {
                    await DialogService.AlertAsync("请选择关联的高德门店，未找到高德门店需要填写原因");
                }
                // AmapPoiCustomer is the data of the first item currently marked selected.
                var result = new AmapPoiAssociateDto
                {
                    AmapId = SelectedPoiId,
                    AmapPoiCustomer = Items.FirstOrDefault(t => t.IsSelected).Data
                };
                await NextAction(result);
            }, () =>
            {
                return !string.IsNullOrWhiteSpace(SelectedPoiId);
            });
        }

        public ICommand SearchCommand
        {
            get => new AsyncCommand(async () =>
            {
                // Cancelling here makes a running load stop; that load's finally releases the
                // semaphore, so the LoadAsync below then starts with a fresh token.
                Cancellation?.Cancel();
                SearchRequest.Keywords = Keyword;
                PageNumber = 0;
                Items.Clear();
                Associate.AmapPoiCustomer = null;
                Associate.AmapId = null;
                SelectedPoiId = null;

                // For the FB business line, keyword mode is on only when a non-blank keyword was
                // typed, while other lines always count as keyword searches.
                if (BusinessLine == BusinessLineEnum.FB)
                {
                    IsSearchWithKeywords = !string.IsNullOrWhiteSpace(Keyword);
                }
                else
                {
                    IsSearchWithKeywords = true;
                }

                await LoadAsync();
            });
        }

        public ICommand LoadMoreCommand
        {
            get => new AsyncCommand(async () =>
            {
                await LoadAsync();
            });
        }

        #endregion

        async Task LoadAsync()
        {
            try
            {
                IsBusy = true;

                // IsBusy is raised before waiting, and the semaphore lets only one load at a time
                // read PageNumber and append to Items.
                await _semaphoreSlim.WaitAsync();

                // The 10-second timeout runs from creation, covering the relation lookup as well
                // as the search.
                Cancellation ??= new CancellationTokenSource(TimeSpan.FromSeconds(10));
                // The page number is only stored after the page has been added, so a failed or
                // cancelled load asks for the same page again; for example, PageNumber 2 requests
                // page 3 and becomes 3 only on success.
                var pageNumber = PageNumber + 1;
                // Group users restrict the search to the configured branch.
                if (PreferenceService.IsGroupUser)
                {
                    SearchRequest.BranchId = BranchId;
                }
                // Sends page size 10 and the tag "fb" for the FB line or an empty string
                // otherwise.
                var response = await _api.SearchAroundAsync(SearchRequest, pageNumber, 10, BusinessLine == BusinessLineEnum.FB ? "fb" : "", Cancellation.Token);
                var items = ApiResponseHelper.HandleResponse(response);

                // Any non-empty page keeps load-more enabled, so paging stops only after a request
                // returns no items.
                IsHasMoreDate = items.Count > 0;

                await SettleRelation(items);
                // Items outside the scoped region are marked invalid, so OnItemSelectionChanged
                // never marks them selected.
                var converts = items.Select(t => new SelectableItemModel<AmapPoiCustomerDto>(t, false, OnItemSelectionChanged)
                {
                    IsValid = t.IsInScopedRegion,
                    SelectableCheck = CheckAmapPoiCustomerSelectable,
                    FallbackAction = SelectFallbackAsync
                }).ToList();
                Items.AddRange(converts);
                PageNumber = pageNumber;
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            catch (Exception exception)
            {
                exception.Track();
                DialogService.Toast(exception.GetPromptMessage());
            }
            finally
            {
                Cancellation.Dispose();
                Cancellation = null;
                _semaphoreSlim.Release();
                IsBusy = false;
            }
        }

        /// <summary>
        /// 结算关系
        /// </summary>
        async Task SettleRelation(List<AmapPoiCustomerDto> items)
        {
            // Without a branch, items keep the relation fields and Distance they arrived with.
            if (BranchId > 0)
            {
                if (BusinessLine == BusinessLineEnum.FB)
                {
                    // Each item is matched to a relation by AmapId; unmatched items are left
                    // unchanged, including their Distance.
                    var relations = await GetAmapBranchRelationsFbAsync(items.Select(t => t.AmapId));
                    foreach (var model in items)
                    {
                        var relation = relations.FirstOrDefault(t => t.AmapPoiId == model.AmapId);
                        if (relation != null)
                        {
                            model.BranchRelStatus = relation.BranchRelStatus;
                            model.BranchName = relation.BranchRelCustName;
                            model.BranchRelCustName = relation.BranchRelCustName;
                            // The FB relation supplies the customer id as CustId rather than
                            // BranchRelCustId.
                            model.BranchRelCustId = relation.CustId;
                            model.Distance = CalcuateDistanceFromCurrentLocation(model.Latitude, model.Longitude);
                        }
                    }
                }
                else
                {
                    var relations = await GetAmapBranchRelationsAsync(items.Select(t => t.AmapId));
                    foreach (var model in items)
                    {
                        var relation = relations.FirstOrDefault(t => t.AmapPoiId == model.AmapId);
                        if (relation != null)
                        {
                            model.BranchRelStatus = relation.BranchRelStatus;
                            model.BranchName = relation.BranchRelCustName;
                            model.BranchRelCustName = relation.BranchRelCustName;
                            model.BranchRelCustId = relation.BranchRelCustId;
                            model.Distance = CalcuateDistanceFromCurrentLocation(model.Latitude, model.Longitude);
                        }
                    }
                }
            }
        }

        double CalcuateDistanceFromCurrentLocation(double? lat, double? lng)
        {
            // Missing coordinates or exactly (0, 0) give -1, which never exceeds the 1000 limit in
            // CheckAmapPoiCustomerSelectable.
            if (lat == null || lng == null || (lat == 0 && lng == 0)) return -1;
            return LocationHelper.CalculateDistance(SearchRequest.Latitude, SearchRequest.Longitude, lat.Value, lng.Value);
        }

        /// <summary>
        /// Checks run in order: distance, region, relation status, then Status; the first one that
        /// fails ends the check with false.
        /// </summary>
        async Task<bool> CheckAmapPoiCustomerSelectable(AmapPoiCustomerDto model)
        {
            // The limit is 1000, matching the 1 km stated in the alert.
            if (model.Distance > 1000)
            {
                await NavigationHelper.ShowAlertAsync("提示", "所选门店与当前门店位置差异超过1KM，无法关联");
                return false;
            }
            if (!model.IsInScopedRegion)
            {
                return false;
            }

            switch (model.BranchRelStatus)
            {
                case 2:
                    {
                        // The ErrorMessages key must exist for status 2; a confirmation declined
                        // by the user blocks selection, and GoOn can still block after the user
                        // accepts.
                        var checker = ErrorMessages["branch_rel_status_2"]?.Invoke(model);
                        if (checker != null)
                        {
                            if (!string.IsNullOrEmpty(checker.Message))
                            {
                                if (!await NavigationHelper.ShowConfirmAsync("提示", checker.Message))
                                {
                                    return false;
                                }
                            }
                            if (!checker.GoOn)
                            {
                                return false;
                            }
                        }
                    }
                    break;
                case 3:
                    {
                        // For status 3 any message blocks outright after an alert, and without a
                        // message GoOn decides.
                        var checker = ErrorMessages["branch_rel_status_3"]?.Invoke(model);
                        if (checker != null)
                        {
                            if (!string.IsNullOrEmpty(checker.Message))
                            {
                                await NavigationHelper.ShowAlertAsync("提示", checker.Message);
                                return false;
                            }
                            if (!checker.GoOn)
                            {
                                return false;
                            }
                        }
                    }
                    break;
            }

            // A null or 0 Status is always selectable; for example, Status 2 passes only when
            // AllowSelectLinked is true, and any value above 3 is refused.
            return model.Status switch
            {
                null => true,
                0 => true,
                1 => AllowSelectLinked,
                2 => AllowSelectLinked,
                3 => AllowSelectLinked,
                _ => false,
            };
        }

        /// <summary>
        /// Only explains problems with toasts and changes no state; an out-of-region point that is
        /// also linked can show both toasts.
        /// </summary>
        async Task SelectFallbackAsync(AmapPoiCustomerDto model)
        {
            if (!model.IsInScopedRegion)
            {
                DialogService.Toast("该门店不在当前区域");
            }
            switch (model.Status)
            {
                case 0: break;
                case 1:
                case 2:
                case 3:
                    {
                        if (!AllowSelectLinked)
                        {
                            DialogService.Toast("该门店已经关联了标准门店");
                        }
                    }
                    break;
            }

            await Task.CompletedTask;
        }

        void OnItemSelectionChanged(bool selection, AmapPoiCustomerDto model)
        {
            foreach (var item in Items)
            {
                // Compares against the previous SelectedPoiId, so picking the item that is already
                // selected clears every item, while picking a new one leaves only that valid item
                // selected.
                item.IsSelected = item.IsValid && item.Data == model && SelectedPoiId != model.AmapId;
            }

            if (SelectedPoiId != model.AmapId)
            {
                // Choosing a point discards any feedback reason and remark entered earlier.
                NotAvailableReason = NotAvailableRemark = null;
                Associate.AmapId = SelectedPoiId;
                Associate.AmapPoiCustomer = model;

                SelectedPoiId = model.AmapId;
            }
            else
            {
                // Second pick of the same point: the selection is cleared and SubmitCommand can no
                // longer execute.
                Associate.AmapPoiCustomer = null;
                Associate.AmapId = null;
                SelectedPoiId = null;
            }
        }

        async Task<List<AmapBranchRelDto>> GetAmapBranchRelationsAsync(IEnumerable<string> amapIds)
        {
            // No branch means there is nothing to look up, so an empty list is returned without
            // calling the API.
            if (BranchId <= 0)
            {
                return new List<AmapBranchRelDto>();
            }
            else
            {
                var body = new { amapIds = amapIds, branchId = BranchId };
                // HandleResponse runs on the completed task's Result, so a failed request surfaces
                // as an exception that LoadAsync catches and shows.
                return await _api.GetAmapBranchRelationAsync(body).ContinueWith(task => ApiResponseHelper.HandleResponse(task.Result));
            }
        }

        async Task<List<FbAmapBranchRelDto>> GetAmapBranchRelationsFbAsync(IEnumerable<string> amapIds)
        {
            if (BranchId <= 0)
            {
                return new List<FbAmapBranchRelDto>();
            }
            else
            {
                var body = new { amapIds = amapIds, branchId = BranchId };
                return await _api.GetAmapBranchRelationFbAsync(body).ContinueWith(task => ApiResponseHelper.HandleResponse(task.Result));
            }
        }

        public ICommand FeedbackCommand
        {
            get => new AsyncCommand(async () =>
            {
                // The popup's callback stores the reason and remark both on the view model and on
                // Associate, and clears any chosen point.
                await NavigationHelper.PushPopupAsync<AmapPoiFeedbackPage>(new AmapPoiFeedbackPage(async (reason, remark) =>
                {
                    Associate.UnAssReason = NotAvailableReason = reason;
                    Associate.UnAssRemark = NotAvailableRemark = remark;
                    Associate.AmapPoiCustomer = null;
                    Associate.AmapId = null;
                    // The popup is closed before NextAction runs, and NextAction receives
                    // Associate with AmapId and AmapPoiCustomer cleared.
                    await NavigationHelper.PopPopupAsync(true);
                    await NextAction(Associate);
                }));
            });
        }

        private bool _isHasMoreDate = true;
    }
}
