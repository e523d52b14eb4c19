/*
 * Keeps the signed-in user's daily-chemical settings and the chosen visit route, shared through
 * the lazily created Instance. GetDailyChemicalUserInfoAsync writes the product line ids, channel
 * types, business lines and the must-select-route flag to Preferences. The list properties read
 * them back lazily into cached fields. The route is first fetched from the server by
 * GetSelectedVisiteRouteAsync; when GetRouteAsync still finds none, the user picks one in
 * SelectVisitRoutePopupPage. Two TaskCompletionSource fields let concurrent callers share one
 * fetch or one popup, and a LogStatusOut event from EventBus calls Reset.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.DaliyChemical;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.DailyChemical;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Services
{
    public class DailyChemicalCheckService
    {
        /// <summary>
        /// Preferences keys for the three cached lists, each stored as a JSON array, or as an empty
        /// string after the matching property is set to null.
        /// </summary>
        private const string KeyProdLineIds = "DailyChemicalCheck_ProdLineIds";
        private const string KeyChannelTypeIds = "DailyChemicalCheck_ChannelTypeIds";
        private const string KeyBusinessLine = "DailyChemicalCheck_BusinessLine";
        private const string KeyIsMustSelectRoute = "DailyChemicalCheck_IsMustSelectRoute"; // 用于路线是否必选标记

        /// <summary>
        /// Created on first read of Instance; the constructor stays public, and every instance it
        /// builds subscribes to LogStatusOut.
        /// </summary>
        private static Lazy<DailyChemicalCheckService> _instance = new Lazy<DailyChemicalCheckService>(() => new DailyChemicalCheckService());

        ISfaService _sfaService = DependencyService.Get<ISfaService>();

        /// <summary>
        /// Set while the route popup is open, so a second GetRouteAsync call awaits the same choice
        /// instead of opening another popup.
        /// </summary>
        private TaskCompletionSource<SelectedVisitRoute> selectTcs;
        /// <summary>
        /// The latest server fetch of the selected route; a new fetch first waits for it, and only
        /// the fetch still stored here may write CurrentVisitRoute.
        /// </summary>
        private TaskCompletionSource<SelectedVisitRoute> tcs;

        /// <summary>
        /// Lazy caches behind the list properties below; null means not yet read from Preferences.
        /// </summary>
        private List<BusinessLineEnum> _dailyChemicalBusinessLine;
        private List<CpChannelType> _employeeChannelType;
        private List<long> _employeeProdLineIds;

        public DailyChemicalCheckService()
        {
            // Ties the instance to logout, so its state is cleared through Reset.
            EventBus.Current.LogStatusOut += CurrentOnLogStatusOut;
        }

        public static DailyChemicalCheckService Instance => _instance.Value;

        public SelectedVisitRoute CurrentVisitRoute { get; set; }

        public void Init()
        {
            // Starts the server fetch without awaiting it, so CurrentVisitRoute may still be null
            // right after Init returns; fetch errors are caught inside the fetch.
            _ = GetSelectedVisiteRouteAsync();
        }

        /// <summary>
        /// Returns the route in three steps: the cached CurrentVisitRoute, then the server's
        /// selection, then the user's choice in the popup. Callers arriving while the popup is open
        /// get the same result, or the same exception, from selectTcs.
        /// </summary>
        public async Task<SelectedVisitRoute> GetRouteAsync()
        {
            if (CurrentVisitRoute != null)
                return CurrentVisitRoute;

            await GetSelectedVisiteRouteAsync();
            if (CurrentVisitRoute != null)
                return CurrentVisitRoute;

            if (selectTcs != null)
                return await selectTcs.Task;

            var pending = new TaskCompletionSource<SelectedVisitRoute>();
            selectTcs = pending;

            try
            {
                var data = await new SelectVisitRoutePopupPage(CurrentVisitRoute?.Id ?? 0).ExecuteAsync();
                // Whatever the popup returns becomes CurrentVisitRoute and the result for every
                // caller waiting on selectTcs.
                CurrentVisitRoute = data.ResultData;
                pending.TrySetResult(data.ResultData);
            }
            catch (Exception e)
            {
                // Waiting callers see the same exception as this caller, which rethrows it.
                pending.TrySetException(e);
                throw;
            }
            finally
            {
                // Reset may already have cleared selectTcs, or a newer popup may have replaced it;
                // only this popup's own source is removed here, so a newer one is kept.
                if (selectTcs == pending)
                    selectTcs = null;
            }

            return CurrentVisitRoute;
        }

        /// <summary>
        /// Loads the user's selected route from the service into CurrentVisitRoute. Calls run one
        /// after another: each waits for the previous fetch in tcs before starting its own. Errors
        /// are recorded on the fetch's own source and are not rethrown, so on failure
        /// CurrentVisitRoute keeps its old value.
        /// </summary>
        public async Task GetSelectedVisiteRouteAsync()
        {
            if (tcs != null)
                await tcs.Task;

            var current = new TaskCompletionSource<SelectedVisitRoute>();
            tcs = current;

            try
            {
                // task.Result throws when the service call fails, so that failure reaches the
                // catch below through the awaited continuation.
                var result = await _sfaService.GetSelectedDailyChemicalRoutesAsync().ContinueWith(task =>
                {
                    // Only the first route returned is used; an empty or null list yields no
                    // route.
                    var route = task.Result?.FirstOrDefault();
                    if (route == null) return null;

                    var selected = new SelectedVisitRoute
                    {
                        Id = route.Id,
                        Name = route.Name,
                    };

                    // StdCustIds holds the StandardShopID of each route detail, or an empty list
                    // when the route has no details.
                    selected.StdCustIds = route.Details?.Select(s => s.StandardShopID).ToList() ?? new List<long>();

                    return selected;
                });

                // If Reset or a newer call replaced tcs while this fetch ran, its result is not
                // written, so a route fetched before logout cannot reappear after it.
                if (tcs == current)
                    CurrentVisitRoute = result;
                // On success tcs keeps this finished source, so the next call's wait on it returns
                // at once.
                current.TrySetResult(result);
            }
            catch (Exception e)
            {
                // A failed fetch is removed from tcs, so the next call does not wait on it.
                current.TrySetException(e);
                if (tcs == current)
                    tcs = null;
            }
        }

        /// <summary>
        /// Unlike GetRouteAsync this never opens the popup; it only checks the cache and the
        /// server.
        /// </summary>
        public async Task<bool> IsRouteSelectedAsync()
        {
            if (CurrentVisitRoute != null)
                return true;

            await GetSelectedVisiteRouteAsync();
            return CurrentVisitRoute != null;
        }

        /// <summary>
        /// May open the route popup; when no route results, it alerts the user to choose a visit
        /// route first and returns false.
        /// </summary>
        public async Task<bool> EnsureRouteSelectedAsync()
        {
            if (await GetRouteAsync() == null)
            {
                await UserDialogs.Instance.AlertAsync("请先选择访问路线", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Read and written straight through Preferences with no cached field; defaults to false.
        /// </summary>
        public bool IsMustSelectRoute
        {
            get
            {
                return Preferences.Get(KeyIsMustSelectRoute, false);
            }
            set
            {
                Preferences.Set(KeyIsMustSelectRoute, value);
            }
        }

        /// <summary>
        /// Reading it loads EmployeeProdLineIds from Preferences on first use.
        /// </summary>
        public bool IsProductLineEmployee => EmployeeProdLineIds.Any();

        public bool IsChannelEmployee => EmployeeChannelType.Any();

        /// <summary>
        /// Business lines are not counted here, unlike in IsDailyChemicalConfigured.
        /// </summary>
        public bool IsDailyChemicalEmployee => IsProductLineEmployee || IsChannelEmployee;

        /// <summary>
        /// Loaded once from the JSON in Preferences; with no stored value the cache becomes an
        /// empty list.
        /// </summary>
        public List<BusinessLineEnum> DailyChemicalBusinessLine
        {
            get
            {
                if (_dailyChemicalBusinessLine == null)
                {
                    var bizLineJson = Preferences.Get(KeyBusinessLine, string.Empty);
                    if (!string.IsNullOrEmpty(bizLineJson))
                        _dailyChemicalBusinessLine = JsonConvert.DeserializeObject<List<BusinessLineEnum>>(bizLineJson);
                    else
                        _dailyChemicalBusinessLine = new List<BusinessLineEnum>();
                }

                return _dailyChemicalBusinessLine;
            }
            set
            {
                _dailyChemicalBusinessLine = value;
                // Setting null stores an empty string and clears the cache, so the next read
                // yields a new empty list.
                Preferences.Set(KeyBusinessLine, value == null ? "" : JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Same lazy loading and null handling as DailyChemicalBusinessLine.
        /// </summary>
        public List<CpChannelType> EmployeeChannelType
        {
            get
            {
                if (_employeeChannelType == null)
                {
                    var channelTypeJson = Preferences.Get(KeyChannelTypeIds, string.Empty);
                    if (!string.IsNullOrEmpty(channelTypeJson))
                        _employeeChannelType = JsonConvert.DeserializeObject<List<CpChannelType>>(channelTypeJson);
                    else
                        _employeeChannelType = new List<CpChannelType>();
                }
                return _employeeChannelType;
            }
            set
            {
                _employeeChannelType = value;
                Preferences.Set(KeyChannelTypeIds, value == null ? "" : JsonConvert.SerializeObject(value));
            }
        }

        // 是否设置了每日化工
        public bool IsDailyChemicalConfigured => DailyChemicalBusinessLine?.Count > 0 || EmployeeChannelType?.Count > 0 || EmployeeProdLineIds?.Count > 0;

        /// <summary>
        /// Same lazy loading and null handling as DailyChemicalBusinessLine.
        /// </summary>
        public List<long> EmployeeProdLineIds
        {
            get
            {
                if (_employeeProdLineIds == null)
                {
                    var prodLineIdJson = Preferences.Get(KeyProdLineIds, string.Empty);
                    if (!string.IsNullOrEmpty(prodLineIdJson))
                        _employeeProdLineIds = JsonConvert.DeserializeObject<List<long>>(prodLineIdJson);
                    else
                        _employeeProdLineIds = new List<long>();
                }
                return _employeeProdLineIds;
            }
            set
            {
                _employeeProdLineIds = value;
                Preferences.Set(KeyProdLineIds, value == null ? "" : JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Always the same value as IsDailyChemicalEmployee.
        /// </summary>
        public bool IsDailyChemicalCpEmployee => IsDailyChemicalEmployee;

        /// <summary>
        /// Dropping tcs stops an in-flight fetch from writing CurrentVisitRoute; the settings
        /// setters then write empty values to Preferences.
        /// </summary>
        public void Reset()
        {
            tcs = null;
            selectTcs = null;
            CurrentVisitRoute = null;
            DailyChemicalBusinessLine = null;
            EmployeeChannelType = null;
            EmployeeProdLineIds = null;
            IsMustSelectRoute = false;
        }

        private void CurrentOnLogStatusOut(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Fetches the user's configuration and rewrites all four stored settings from it, or calls
        /// Reset when the service returns null. Values are merged across items: IsMustSelectRoute
        /// is true if any item requires a route, and each id list keeps only positive ids without
        /// duplicates. For example, business line ids 3, 3, null and 0 give [3].
        /// </summary>
        public Task GetDailyChemicalUserInfoAsync(CancellationToken cancellationToken = default)
        {
            return _sfaService.QueryDaliyChemicalUserConfigAsync(cancellationToken)
                .ContinueWith(task =>
                {
                    // Throws if the query failed; this continuation then faults, and the
                    // OnlyOnRanToCompletion continuation after it is canceled instead of running.
                    var result = task.Result;

                    if (result != null)
                    {
                        var bizLines = new List<BusinessLineEnum>();
                        var prodLines = new List<long>();
                        var channelTypes = new List<CpChannelType>();
                        bool isMustSelectRoute = false;
                        foreach (var item in result)
                        {
                            isMustSelectRoute |= item.IsRequird;

                            // Matches only a non-null value above zero and binds it; null and zero
                            // are skipped.
                            if (item.BusinessLineId is > 0 and { } bizLine )
                                bizLines.Add((BusinessLineEnum)bizLine);

                            if (item.ExtProdLineId is > 0 and  { } prodLineId)
                                prodLines.Add((long)prodLineId);


                            if (item.ChannelTypeId is > 0 and { } channeltype)
                                channelTypes.Add((CpChannelType)channeltype);
                        }

                        IsMustSelectRoute = isMustSelectRoute;
                        DailyChemicalBusinessLine = bizLines.Distinct().ToList();
                        EmployeeProdLineIds = prodLines.Distinct().ToList();
                        EmployeeChannelType = channelTypes.Distinct().ToList();
                    }
                    else
                    {
                        Reset();
                    }


                }, TaskContinuationOptions.ExecuteSynchronously)
                .ContinueWith(_ => { }, TaskContinuationOptions.OnlyOnRanToCompletion)
                .IgnoreExceptionAsync(true);
        }
    }
}
