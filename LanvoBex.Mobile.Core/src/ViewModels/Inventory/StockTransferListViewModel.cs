/*
 * Drives a list of stock transfer bills grouped by date, with a filter panel, keyword search and
 * per-bill actions. The filter state is the date range, the status and type buttons, and a search
 * type with its keyword. GenerateQueryDto turns that state into one query. SearchAsync uses the
 * query to load the date summaries, and each summary item uses GetItemOfDateAsync to load the
 * bills for its own day. After each reload, the date groups that were open are reopened. Stock
 * transfer events either patch a loaded bill's status in place or flag the list so it reloads on
 * the next InitializeAsync. SubscribeMessage and UnsubscribeMessage must be called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory;

public class StockTransferListViewModel : ViewModelBase
{
    private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();
    private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();

    private DateTime? _selectStartTime;
    private DateTime? _selectEndTime;

    private string _selectStartTimeStr;
    private string _selectEndTimeStr;

    private bool _isFilterOpen;

    public bool IsFilterOpen
    {
        get => _isFilterOpen;
        set => SetProperty(ref _isFilterOpen, value);
    }

    private string _keyword;
    private bool _isRefreshing;

    /// <summary>
    /// Gives the Type of the first selected entry in SearchTypes, or "BillNo" when none is
    /// selected. Both entries start unselected, so searching by bill number is the default.
    /// </summary>
    private string SearchType
    {
        get
        {
            var search = SearchTypes.FirstOrDefault(t => t.IsSelected);

            return search?.Type ?? "BillNo";
        }
    }

    public string Keyword
    {
        get => _keyword;
        set => SetProperty(ref _keyword, value);
    }

    /// <summary>
    /// These hold the search type and keyword as they were when SearchCommand last ran. Refreshes
    /// and per-day loads therefore use the submitted search, not text the user is still editing.
    /// </summary>
    private string SubmitSearchType { get; set; }
    private string SubmitSearchKeyword { get; set; }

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

    /// <summary>
    /// Setting the date also updates StartTimeStr in yyyy/MM/dd form. Null clears the string to
    /// empty.
    /// </summary>
    public DateTime? StartTime
    {
        get => _selectStartTime;
        set
        {
            SetProperty(ref _selectStartTime, value);
            if (value.HasValue)
            {
                StartTimeStr = value.Value.ToString("yyyy/MM/dd");
            }
            else
            {
                StartTimeStr = "";
            }
        }
    }

    public DateTime? EndTime
    {
        get => _selectEndTime;
        set
        {
            SetProperty(ref _selectEndTime, value);
            EndTimeStr = value?.ToString("yyyy/MM/dd") ?? "";
        }
    }

    /// <summary>
    /// Each of these command properties builds a new command object every time it is read. This one
    /// waits 500 ms before it toggles the filter panel.
    /// </summary>
    public ICommand FilterCommand => new AsyncCommand(async () =>
    {
        await Task.Delay(500);
        IsFilterOpen = !IsFilterOpen;
    });

    /// <summary>
    /// Closes the panel and snapshots the keyword and search type, then sets IsBusy. IsBusy is
    /// cleared by the callback that SearchAsync runs from its completion handler.
    /// </summary>
    public ICommand SearchCommand => new AsyncCommand(async () =>
    {
        IsFilterOpen = false;
        SubmitSearchKeyword = Keyword;
        SubmitSearchType = SearchType;
        IsBusy = true;
        await SearchAsync(() => { IsBusy = false; });
    });

    /// <summary>
    /// Reloads with the last submitted search values. It does not take a new snapshot of Keyword,
    /// so an edited but unsubmitted keyword is ignored.
    /// </summary>
    public ICommand RefreshCommand => new AsyncCommand(async () =>
    {
        IsRefreshing = true;
        await SearchAsync(() =>
        {
            IsRefreshing = false;
        });
    });

    public bool IsRefreshing
    {
        get => _isRefreshing;
        set => SetProperty(ref _isRefreshing, value);
    }

    public ICommand CancelCommand => new Command(() =>
    {
    });

    public ICommand ResetCommand => new Command(ResetQuery);

    public ICommand GotoAddCommand => new AsyncCommand(async () =>
    {
        await NavigationHelper.PushPageAsync(() => new StockTransferEditPage(0, true));
    });

    /// <summary>
    /// Searches only when NeedRefresh is true. It starts true, so the first call loads the list.
    /// Later calls load only after an "Update" event. Execute is not awaited, so completedAction
    /// can run while the search is still loading.
    /// </summary>
    public override async Task InitializeAsync(Action completedAction = null)
    {
        await Proxy.GuardAsync(async () =>
        {
            if (!NeedRefresh)
            {
                return;
            }

            SearchCommand.Execute(null);

            NeedRefresh = false;

            await Task.CompletedTask;
        }, null, async () =>
        {
            completedAction?.Invoke();

            await Task.CompletedTask;
        });
    }

    internal void SubscribeMessage()
    {
        EventBus.Current.StockTransferChanged += HandleStockTransferChanged;
    }

    internal void UnsubscribeMessage()
    {
        EventBus.Current.StockTransferChanged -= HandleStockTransferChanged;
    }

    /// <summary>
    /// Item1 of the event data is the bill id and Item2 is the action name. "Recall" and "Avoid"
    /// set the matching bill to Auditing or Writeoff in every date group that has loaded its
    /// Details. "Update" does not reload right away. It records which groups are open and defers
    /// the reload to the next InitializeAsync. Any other action name is ignored.
    /// </summary>
    private void HandleStockTransferChanged(object sender, Xamarin.Forms.Internals.EventArg<Tuple<long, string>> args)
    {
        switch (args.Data.Item2)
        {
            case "Recall":
                foreach (var item in Items)
                {
                    var detail = item.Details?.FirstOrDefault(t => t.Id == args.Data.Item1);

                    if (detail != null)
                    {
                        detail.BillStatus = BillStatusEnum.Auditing;
                        detail.NotifyStatusChanges();
                    }
                }

                break;
            case "Avoid":
                foreach (var item in Items)
                {
                    var detail = item.Details?.FirstOrDefault(t => t.Id == args.Data.Item1);
                    if (detail != null)
                    {
                        detail.BillStatus = BillStatusEnum.Writeoff;
                        detail.NotifyStatusChanges();
                    }
                }

                break;
            case "Update":
                ExpandedDates = Items.Where(t =>
                    t.IsOpen).Select(t => t.Date).ToList();
                NeedRefresh = true;
                break;
        }
    }

    private bool NeedRefresh { get; set; } = true;

    /// <summary>
    /// Dates whose groups should be reopened after the next search. SearchAsync clears this list at
    /// the end of every search, so a remembered set applies only once.
    /// </summary>
    private List<DateTime> ExpandedDates { get; set; } = new List<DateTime>();

    /// <summary>
    /// The Type values must match the cases in the switch in GenerateQueryDto.
    /// </summary>
    public List<SearchType> SearchTypes { get; } = new List<SearchType>()
    {
        new()
        {
            IsSelected = false,
            Name = "单号",
            Type = "BillNo"
        },
        new()
        {
            IsSelected = false,
            Name = "仓库",
            Type = "Warehouse"
        },
    };

    /// <summary>
    /// GenerateQueryDto sends the selected statuses as their numeric values, using the "D" format,
    /// as strings.
    /// </summary>
    public List<FilterButtonModel<SedoStatus>> Status { get; } = new()
    {
        new FilterButtonModel<SedoStatus>(Resource.OrderCreate, SedoStatus.Create),
        new FilterButtonModel<SedoStatus>(Resource.OrderExamine, SedoStatus.Examine),
        new FilterButtonModel<SedoStatus>(Resource.OrderPosting, SedoStatus.Publish),
        new FilterButtonModel<SedoStatus>(Resource.OrderWriteOff, SedoStatus.Green),
        new FilterButtonModel<SedoStatus>(Resource.OrderWriteOffAlready, SedoStatus.Write),
        new FilterButtonModel<SedoStatus>(Resource.OrderDestroy, SedoStatus.Invalid),
    };

    public List<FilterButtonModel<StockTransferTypeEnum>> Types { get; } = new()
    {
        new FilterButtonModel<StockTransferTypeEnum>("车销移库", StockTransferTypeEnum.StockTransferForCarSales),
        new FilterButtonModel<StockTransferTypeEnum>("车销还货", StockTransferTypeEnum.CarSalesGoodsReturn),
    };

    public List<FilterButtonModel<SourceSysTypeEnum>> SystemSources { get; } = new()
    {
        new FilterButtonModel<SourceSysTypeEnum>("GARTEDOR", SourceSysTypeEnum.SelfSupport),
        new FilterButtonModel<SourceSysTypeEnum>("益分销", SourceSysTypeEnum.Network),
    };

    public ObservableRangeCollection<StockTransferSummaryItemModel> Items { get; } = new ObservableRangeCollection<StockTransferSummaryItemModel>();

    /// <summary>
    /// Items is cleared before the query runs, so a failed search leaves the list empty. Summaries
    /// are sorted newest date first. Each one receives GetItemOfDateAsync to load its own bills and
    /// the four action callbacks.
    /// </summary>
    private async Task SearchAsync(Action completedAction)
    {
        await Proxy.GuardAsync(async () =>
        {
            Items.Clear();

            var query = GenerateQueryDto();
            var models = await _inventoryService.GetStockTransferSummaryAsync(query);

            var summaries = models.OrderByDescending(t => t.Date)
                .Select(t => new StockTransferSummaryItemModel(t, GetItemOfDateAsync, CurrentUserId)
                {
                    GotoAction = GotoDetailAsync,
                    CancelAction = CancelOrderAsync,
                    CopyAction = CopyOrderAsync,
                    PrintAction = PrintAsync
                });
            Items.AddRange(summaries);

            // When no dates were remembered, only the newest group is opened. For example, after a
            // fresh search over three dates, only the first item in the sorted list expands.
            if (ExpandedDates.Count == 0 && Items.Count > 0)
            {
                ExpandedDates.Add(Items[0].Date);
            }

            // A remembered date missing from the new results is skipped. For example, if [d1, d3]
            // were open and the results contain d1 and d2, only d1 is toggled open.
            ExpandedDates?.ForEach(date =>
            {
                Items.FirstOrDefault(t => t.Date == date)?.ToggleCommand?.Execute(null);
            });
        }, async exception =>
       {
           DialogExtensions.Toast(DialogService, exception.GetPromptMessage());
           await Task.CompletedTask;
       }, async () =>
       {
           ExpandedDates.Clear();
           completedAction?.Invoke();
           await Task.CompletedTask;
       });
    }

    /// <summary>
    /// Applies every current filter but narrows the date range to the single given day.
    /// </summary>
    private async Task<List<StockTransferInfoDto>> GetItemOfDateAsync(DateTime date)
    {
        var query = GenerateQueryDto();
        query.BeginDoBillDate = query.EndDoBillDate = date;

        var result = await _inventoryService.SearchStockTransferAsync(query);

        return result;
    }

    private StockTransferQueryDto GenerateQueryDto()
    {
        StockTransferQueryDto queryDto = new()
        {
            BeginDoBillDate = StartTime,
            EndDoBillDate = EndTime,
            BillStatus = Status.Where(t => t.IsSelected).Select(t => $"{t.Data:D}").ToList(),
            Types = Types.Where(t => t.IsSelected).Select(t => t.Data).ToList(),
        };

        // Before any search has been submitted, SubmitSearchType is null. In that case neither
        // BillNo nor Warehouse is set, so the keyword does not filter.
        switch (SubmitSearchType)
        {
            case "BillNo":
                queryDto.BillNo = SubmitSearchKeyword;
                break;
            case "Warehouse":
                queryDto.Warehouse = SubmitSearchKeyword;
                break;
        }
        return queryDto;
    }

    /// <summary>
    /// Loads the full bill. A null result is thrown as an error and shown in an alert. The edit
    /// page opens only when all three conditions hold: the bill is Auditing, the local store
    /// returns more than one of its two warehouses, and the current user created it. Otherwise the
    /// read-only detail page opens.
    /// </summary>
    private async Task GotoDetailAsync(long id, BillStatusEnum billStatus)
    {
        await Proxy.GuardAsync(async () =>
        {
            var detail = await _inventoryService.GetStockTransferAsync(id);
            if (detail == null)
            {
                throw new CaltaRo1Exception("查询单据详情失败");
            }

            var warehouses = await _localDataService.GetAsync<WarehouseEntity>(new[] { detail.SrcWareHouseId, detail.DestWareHouseId });

            if (billStatus == BillStatusEnum.Auditing && warehouses.Count > 1 && detail.CreateUserId == CurrentUserId)
            {
                await NavigationHelper.PushPageAsync(() => new StockTransferEditPage(detail, false));
            }
            else
            {
                await NavigationHelper.PushPageAsync(() => new StockTransferDetailPage(detail));
            }
        }, async exception =>
        {
            await DialogService.AlertAsync(exception.GetPromptMessage());
        });
    }

    /// <summary>
    /// Uses the same edit page constructor as GotoAddCommand, with the bill id in place of 0.
    /// </summary>
    private async Task CopyOrderAsync(long id)
    {
        await NavigationHelper.PushPageAsync(() => new StockTransferEditPage(id, true));
    }

    /// <summary>
    /// Returns false when the user declines or the call fails; otherwise it returns the service's
    /// result. The loading indicator is shown only after confirmation. It is hidden in both the
    /// error handler and the completion handler, so it is hidden even on failure. There is a 200 ms
    /// pause between the dialog closing and the indicator appearing.
    /// </summary>
    private async Task<bool> CancelOrderAsync(long id, string billNo)
    {
        return await Proxy.GuardAsync(async () =>
        {
            bool isConfirmed = await NavigationHelper.ShowConfirmAsync("作废单据", $"您确定要将移库单{billNo}作废吗？");

            if (!isConfirmed)
            {
                return false;
            }

            await Task.Delay(200);
            DialogService.ShowLoading("正在处理，请稍候...");
            var isSuccess = await _inventoryService.CancelStockTransferAsync(id);

            return isSuccess;
        }, async exception =>
        {
            DialogService.HideLoading();
            await Task.Delay(200);
            DialogService.Toast(exception.GetPromptMessage());
            return false;
        }, async () =>
        {
            DialogService.HideLoading();

            await Task.CompletedTask;
        });
    }

    private async Task PrintAsync(long id)
    {
        await Proxy.GuardAsync(async () =>
        {
            DialogService.ShowLoading("正在处理，请稍候...");

            var dto = await _inventoryService.GetStockTransferAsync(id);

            // When the bill has no distributor name, the name is filled in from the locally stored
            // distributor. If that distributor is not found, the name is left null.
            if (string.IsNullOrEmpty(dto.DistributorName))
            {
                var d = await _localDataService.GetAsync<DistributorEntity>(dto.DistributorId);
                dto.DistributorName = d?.Name;
            }

            // 打印
            var printData = StockTransferHelper.GeneratePrintData(dto, 48);
            PrinterHelper.Instance.PostPrint(printData);
        }, async exception =>
        {
            DialogService.HideLoading();
            await Task.Delay(200);
            DialogService.Toast(exception.GetPromptMessage());
        }, async () =>
        {
            DialogService.HideLoading();
            await Task.CompletedTask;
        });
    }

    /// <summary>
    /// Clears every filter button and resets the date range. Keyword and search type are left as
    /// they are.
    /// </summary>
    private void ResetQuery()
    {
        Status.ForEach(state =>
        {
            state.IsSelected = false;
        });

        Types.ForEach(type => type.IsSelected = false);
        SystemSources.ForEach(source => source.IsSelected = false);

        ResetDate();
    }

    /// <summary>
    /// The range starts 14 days before today and ends today, which covers 15 calendar days.
    /// </summary>
    private void ResetDate()
    {
        StartTime = DateTime.Today.AddDays(-14);
        EndTime = DateTime.Today;
    }

    /// <summary>
    /// Attaches the toggle handlers to every filter button, then applies the default filters.
    /// </summary>
    public override void OnPageCreated()
    {
        foreach (var state in Status)
        {
            state.ButtonSelected += OnStateSelected;
        }

        foreach (var type in Types)
        {
            type.ButtonSelected += OnTypeSelected;
        }

        foreach (var source in SystemSources)
        {
            // System source buttons use the SourceSysTypeEnum overload of OnTypeSelected.
            source.ButtonSelected += OnTypeSelected;
        }

        ResetQuery();
    }

    /// <summary>
    /// Flips the button by setting its selection to the opposite of its current state. A sender
    /// that is not a FilterButtonModel is ignored.
    /// </summary>
    private void OnTypeSelected(object sender, FilterButtonModel<StockTransferTypeEnum> e)
    {
        if (sender is FilterButtonModel model)
        {
            model.IsSelected = !e.IsSelected;
        }
    }

    private void OnTypeSelected(object sender, FilterButtonModel<SourceSysTypeEnum> e)
    {
        if (sender is FilterButtonModel model)
        {
            model.IsSelected = !e.IsSelected;
        }
    }

    private void OnStateSelected(object sender, FilterButtonModel<SedoStatus> e)
    {
        if (sender is FilterButtonModel model)
        {
            model.IsSelected = !e.IsSelected;
        }
    }

    public override void OnPageDestroy()
    {
    }
}
