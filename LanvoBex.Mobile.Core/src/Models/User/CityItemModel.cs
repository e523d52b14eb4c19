/*
 * A city-level entry in a region download list that loads its level-3 child districts, shows them
 * ten at a time, and rolls their download state, counts and progress up into its own. ApplyToCity
 * applies the city data and starts the district load in the background, and
 * AssertAllDistrictsAsync lets later callers await that same load or retry it. SwitchExpandCommand
 * and LoadMoreCommand page through the loaded list. Sync events reach the matching district
 * through OnEvent, and ComputeState then recomputes the city totals. OptCommand cancels active
 * district downloads and queues the unstarted or failed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.User;

public class CityItemModel : RegionItemModel
{
    private bool _hasMore;

    private bool _isLoading;

    private bool _isExpand;

    /// <summary>
    /// 1-based page index into AllDistricts, read by LoadDistrictsAsync to pick the slice to
    /// append.
    /// </summary>
    private int PageNum { get; set; }

    /// <summary>
    /// Every district from the lookup; the source for the aggregate state, the visible pages and
    /// the commands.
    /// </summary>
    private ObservableRangeCollection<RegionItemModel> AllDistricts { get; } = new ObservableRangeCollection<RegionItemModel>();


    /// <summary>
    /// Visible slice of AllDistricts holding the same instances, grown by ten per page.
    /// </summary>
    public ObservableRangeCollection<RegionItemModel> Districts { get; } = new ObservableRangeCollection<RegionItemModel>();


    private ICustomerService _customerService;

    private bool _isDownloading;

    /// <summary>
    /// The running or last district load, kept so AssertAllDistrictsAsync can await it instead of
    /// starting a second lookup.
    /// </summary>
    private Task _loadAllDistrictsTask;

    public CityItemModel()
    {
        _customerService = this.GetService<ICustomerService>();
    }

    /// <summary>
    /// Applies the DTO through the base Apply with false as its last flag and casts the result,
    /// then starts the district load without awaiting it.
    /// </summary>
    public CityItemModel ApplyToCity(RegionLevelDto item, List<CustomerDownloadRecordDto> downloadRecords)
    {
        CityItemModel model = (CityItemModel)Apply(item, downloadRecords, false);
        _loadAllDistrictsTask = LoadAllDistrictsAsync();
        return model;
    }

    public bool IsDownloading
    {
        get
        {
            return _isDownloading;
        }
        set
        {
            SetProperty(ref _isDownloading, value, "IsDownloading");
        }
    }

    public bool HasMore
    {
        get
        {
            return _hasMore;
        }
        set
        {
            SetProperty(ref _hasMore, value, "HasMore");
        }
    }

    public bool IsExpand
    {
        get
        {
            return _isExpand;
        }
        set
        {
            SetProperty(ref _isExpand, value, "IsExpand");
        }
    }

    /// <summary>
    /// IsLoading is the inherited flag that the DownloadState setter also writes, so this returns
    /// early whenever that flag is already set.
    /// </summary>
    private async Task LoadAllDistrictsAsync()
    {
        if (IsLoading)
        {
            return;
        }
        IsLoading = true;
        try
        {
            // The inner continuation fetches all download records and maps each district DTO to a
            // model; the outer ContinueWith unwraps the nested task, and task.Result rethrows a
            // lookup failure into the catch below.
            List<RegionItemModel> regions = await this.GetService<IBaseDataService>().LookupRegionsAsync(new RegionQueryDto
            {
                ParentId = base.Id,
                Level = 3
            }, 1000, 1).ContinueWith(async delegate (Task<List<RegionLevelDto>> task)
            {
                List<CustomerDownloadRecordDto> recordDtos = await _customerService.GetCustomerDownloadRecordListAsync(Array.Empty<DownloadState>());
                // Only the last district gets true as the third Apply argument; with 3 districts,
                // index 2 is the one marked.
                return task.Result?.Select((RegionLevelDto item, int index) => new RegionItemModel().Apply(item, recordDtos, index == task.Result.Count - 1)).ToList();
            }).ContinueWith((Task<Task<List<RegionItemModel>>> task) => task.Result.Result);
            // Clearing only after the await means a failed load leaves the previous districts in
            // place.
            AllDistricts.Clear();
            AllDistricts.AddRange(regions);
            ComputeState();
        }
        catch (Exception)
        {
            PageNum--;
        }
        // These run whether the load succeeded or failed; LoadDistrictsAsync recomputes HasMore
        // once a page is shown.
        IsLoading = false;
        HasMore = true;
    }

    /// <summary>
    /// Loads only while AllDistricts is empty. A running load is reused, and a finished but empty
    /// one is retried.
    /// </summary>
    private async Task AssertAllDistrictsAsync()
    {
        if (AllDistricts.Count == 0)
        {
            if (_loadAllDistrictsTask == null || _loadAllDistrictsTask.IsCompleted)
            {
                _loadAllDistrictsTask = LoadAllDistrictsAsync();
            }
            await _loadAllDistrictsTask;
        }
    }

    /// <summary>
    /// Checks run in order: all finished, then any downloading or waiting, then failed or
    /// unstarted. An empty district list counts as all finished, giving finish with Progress 1.
    /// </summary>
    private void ComputeState()
    {
        List<RegionItemModel> list = AllDistricts.Where((RegionItemModel d) => d.DownloadState == DownloadState.finish).ToList();
        if (list.Count == AllDistricts.Count)
        {
            base.DownloadState = DownloadState.finish;
            base.DownloadCount = list.Sum((RegionItemModel d) => d.DownloadCount);
            base.TotalCount = list.Sum((RegionItemModel d) => d.TotalCount);
            // Keeps the shown downloaded count from exceeding the total.
            base.DownloadCount = Math.Min(base.DownloadCount, base.TotalCount);
            base.Progress = 1.0;
            return;
        }
        List<RegionItemModel> list2 = AllDistricts.Where((RegionItemModel d) => d.DownloadState == DownloadState.downloading || d.DownloadState == DownloadState.wait).ToList();
        List<RegionItemModel> list3 = AllDistricts.Where((RegionItemModel d) => d.DownloadState == DownloadState.failed || d.DownloadState == DownloadState.finish).ToList();
        if (list2.Any())
        {
            list2.AddRange(list);
            list2.AddRange(list3);
            if (list2.Any((RegionItemModel d) => d.DownloadState == DownloadState.downloading))
            {
                base.DownloadState = DownloadState.downloading;
            }
            else
            {
                base.DownloadState = DownloadState.wait;
            }
            // list3 also contains the finished districts, so they appear twice until Distinct
            // removes them.
            list2 = list2.Distinct().ToList();
            // Dividing by all districts makes unstarted ones count as 0; with progress 1, 1, 0.5
            // and 0, Progress is 2.5 / 4 = 0.625.
            base.Progress = list2.Sum((RegionItemModel d) => d.Progress) / (double)AllDistricts.Count;
            base.DownloadCount = list2.Sum((RegionItemModel d) => d.DownloadCount);
            base.TotalCount = list2.Sum((RegionItemModel d) => d.TotalCount);
            base.DownloadCount = Math.Min(base.DownloadCount, base.TotalCount);
            return;
        }
        // list3 already holds finished districts, so adding list duplicates them until Distinct.
        list3.AddRange(list);
        list3 = list3.Distinct().ToList();
        // Reaching here with any failed or finished district means some are not finished, since
        // all-finished returned earlier; the city is failed only if a district failed.
        if (list3.Any())
        {
            // With two finished districts, one failed at 0.3 and one unstarted, Progress is 2.3 /
            // 4 = 0.575 and the state becomes failed.
            base.Progress = list3.Sum((RegionItemModel d) => d.Progress) / (double)AllDistricts.Count;
            base.DownloadCount = list3.Sum((RegionItemModel d) => d.DownloadCount);
            base.TotalCount = list3.Sum((RegionItemModel d) => d.TotalCount);
            base.DownloadCount = Math.Min(base.DownloadCount, base.TotalCount);
            base.DownloadState = list3.Any((RegionItemModel d) => d.DownloadState == DownloadState.failed) ? DownloadState.failed : DownloadState.unstart;
        }
        else
        {
            // Progress is left at its previous value here.
            base.DownloadState = DownloadState.unstart;
            base.DownloadCount = 0L;
            base.TotalCount = 0L;
        }
    }

    /// <summary>
    /// Page 1 starts the visible list afresh. With 25 districts, page 3 skips 20 and adds 5, so
    /// HasMore turns false.
    /// </summary>
    private void LoadDistrictsAsync()
    {
        if (PageNum == 1)
        {
            Districts.Clear();
        }
        Districts.AddRange(AllDistricts.Skip((PageNum - 1) * 10).Take(10));
        HasMore = Districts.Count < AllDistricts.Count;
    }

    /// <summary>
    /// Toggles first and then ensures the districts are loaded. The first page is filled only when
    /// expanding with an empty visible list, so collapsing and re-expanding keeps the pages already
    /// shown.
    /// </summary>
    public ICommand SwitchExpandCommand => new Command(async delegate
    {
        IsExpand = !IsExpand;
        await AssertAllDistrictsAsync();
        if (IsExpand && Districts.Count == 0)
        {
            PageNum = 1;
            LoadDistrictsAsync();
        }
    });

    /// <summary>
    /// Depends on AllDistricts being loaded. It cancels every record that is downloading, waiting
    /// or cancel-waiting, passing each one's index in records, then queues only districts that are
    /// unstarted or failed.
    /// </summary>
    public override ICommand OptCommand => new AsyncCommand(async delegate
    {
        List<Param> source = AllDistricts.Select((RegionItemModel d) => Param.CreateWithRegion(d.RegionFullPath)).ToList();
        List<CustomerDownloadRecordEntity> records = await _customerDownloader.SearchRecordAsync(source);
        IEnumerable<CustomerDownloadRecordEntity> enumerable = records.Where((CustomerDownloadRecordEntity item) => item.DState == DownloadState.downloading || item.DState == DownloadState.wait || item.DState == DownloadState.cancelWait);
        foreach (CustomerDownloadRecordEntity item in enumerable)
        {
            await _customerDownloader.CancelAsync(item, records.IndexOf(item));
        }
        List<Param> list = AllDistricts.Where((RegionItemModel d) => d.DownloadState == DownloadState.unstart || d.DownloadState == DownloadState.failed).Select((RegionItemModel d) => Param.CreateWithRegion(d.RegionFullPath)).ToList();
        if (list.Count > 0)
        {
            await _customerDownloader.EnqueueAsync(list);
        }
    });

    public override ICommand CancelWaitingCommand => new AsyncCommand(() => CustomerDownloader.Instance.CancelAsync(null, 0L));

    /// <summary>
    /// Advances the page without checking HasMore; past the end, the slice is empty.
    /// </summary>
    public ICommand LoadMoreCommand => new Command(async delegate
    {
        PageNum++;
        LoadDistrictsAsync();
    });

    /// <summary>
    /// Handles any event whose path starts with this city's path, forwards it to the district with
    /// the exact path if one exists, and recomputes the totals either way.
    /// </summary>
    public override void OnEvent(SyncCustomerStateEvent @event)
    {
        if (!string.IsNullOrEmpty(@event.RegionFullPath) && @event.RegionFullPath.StartsWith(RegionFullPath))
        {
            AllDistricts.FirstOrDefault((RegionItemModel d) => string.Equals(d.RegionFullPath, @event.RegionFullPath))?.OnEvent(@event);
            ComputeState();
        }
    }

    /// <summary>
    /// Visible districts are the same instances, so resetting AllDistricts also updates them.
    /// </summary>
    public override void OnReset()
    {
        base.OnReset();
        foreach (RegionItemModel allDistrict in AllDistricts)
        {
            allDistrict.OnReset();
        }
    }
}
