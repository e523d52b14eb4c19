/*
 * Loads one employee's actual sign-in visits and planned visits for a chosen day. It exposes them
 * as lists, grouped plan entries, map markers and a route line for a two-tab page. Each search
 * clears its own collections, calls VisitService and builds item view models. It keeps markers
 * only for rows whose latitude and longitude are both positive, and it shows a loading dialog
 * until it finishes or toasts an error. Markers is the collection shared by both tabs, filled from
 * RealVisitMarkers when TabIndex is 0 and from PlanVisitMarkers when it is 1. loadCompleAction
 * receives the coordinates to frame after a load or a tab switch.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Service.Implements.Remote;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using System.Linq;
using System.Collections.ObjectModel;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.VisitPlan;
using LanvoBex.Mobile.Data.Request.VisitPlan;

namespace LanvoBex.Mobile.Core.ViewModels.VisitPlan
{
    public class VisitPlanListViewModel : ViewModelBase
    {
        /// <summary>
        /// 0 means the actual-visit tab and 1 the plan tab; both searches and SelecedCommand read
        /// it to decide which marker list is copied into Markers.
        /// </summary>
        public int TabIndex          { get=>_tabIndex;               set => SetProperty(ref _tabIndex  , value); }

        public bool ChangViewButtonSelected {  get => _changViewButtonSelected; set => SetProperty(ref _changViewButtonSelected, value); }
        public bool IsEmployeeOpen { get => _isEmployeeOpen; set => SetProperty(ref _isEmployeeOpen, value); }
        public bool IsDateFiterOpen { get => _isDateFiterOpen; set => SetProperty(ref _isDateFiterOpen, value); }
        private bool _isEmployeeOpen;
        private bool _isDateFiterOpen;
        private bool _changViewButtonSelected;
        private string _filterDateStr;
        private int _tabIndex;

        public VisitPlanListViewModel()
        {
            // Formatted only here, from the starting SelectedDate of today, as year, month and day
            // with Chinese unit characters.
            FilterDateStr = SelectedDate.ToString("yyyy年MM月dd日");

            // Returning false stops the timer after its first tick, so ChangViewButtonSelected
            // becomes true once, about 0.3 seconds after construction.
            Device.StartTimer(TimeSpan.FromSeconds(0.3), () =>
            {
                ChangViewButtonSelected = true;
                return false;
            });
        }

        public DateTime SelectedDate { get => _selectedDate; set => SetProperty(ref _selectedDate, value); }
        public string FilterDateStr { get => _filterDateStr; set => SetProperty(ref _filterDateStr, value); }
        public bool IsDateClickEnable { get => _isDateClickEnable; set => SetProperty(ref _isDateClickEnable, value); }
        public string SelectedEmployeeName { get => _selectedEmployeeName; set => SetProperty(ref _selectedEmployeeName, value); }

        public PolyLine PolyLine { get => _polyLine; set => SetProperty(ref _polyLine, value); }

        /// <summary>
        /// Called with positive-coordinate points after the actual-visit search and after a tab
        /// switch; SelecedCommand calls it without a null check.
        /// </summary>
        public Action<List<Latlng>> loadCompleAction { get; set; }


        #region Data

        private bool _isDateClickEnable = true;
        private DateTime _selectedDate = DateTime.Today;
        private VisitService _vistiService { get; set; } = new VisitService();
        private PolyLine _polyLine;

        #endregion
        /// <summary>
        /// Both employee defaults are read from PreferenceService when the view model is created.
        /// </summary>
        private string _selectedEmployeeName = PreferenceService.EmployeeName;
        public long SelectedEmployeeId { get; set; } = PreferenceService.EmployeeId;

        public ObservableCollection<VisitItemViewModel> RealVisitCollections { get; } =
            new ObservableCollection<VisitItemViewModel>();

        public ObservableCollection<VisitItemViewModel> PlanVisitCollections { get; } =
            new ObservableCollection<VisitItemViewModel>();

        /// <summary>
        /// Each inner list holds the plan rows that share one StdCustId.
        /// </summary>
        public ObservableRangeCollection<List<VisitItemViewModel>> PlanGroupCollect { get; set; } =
            new ObservableRangeCollection<List<VisitItemViewModel>>();

        public ObservableRangeCollection<MarkerInfo> Markers { get; set; } = new ObservableRangeCollection<MarkerInfo>();
        public List<MarkerInfo> RealVisitMarkers { get; set; } = new List<MarkerInfo>();
        public List<MarkerInfo> PlanVisitMarkers { get; set; } = new List<MarkerInfo>();
        public List<Latlng> RealVisitPoints { get; set; } = new List<Latlng>();


        /// <summary>
        /// The searches run one after the other; each catches its own errors, so the plan search
        /// still runs when the actual-visit search fails.
        /// </summary>
        public async Task SearchRequestAsync()
        {
            await SearchRealVisitRequestAsync();
            await SearchPlanRequestAsync();

        }

        /// <summary>
        /// 搜索实际拜访记录
        /// </summary>
        /// <returns></returns>
        public async Task SearchRealVisitRequestAsync()
        {
            DialogService.ShowLoading();
            RealVisitCollections.Clear();
            RealVisitMarkers.Clear();
            RealVisitPoints.Clear();
            // Markers is cleared even when the plan tab is showing; SearchPlanRequestAsync refills
            // it in that case.
            Markers.Clear();
            // Setting null raises a change notification, so the old route leaves the map before
            // the new data arrives.
            if(PolyLine!=null)
            {
                PolyLine = null;
            }

            try
            {
                var response = await _vistiService.SearchSignInAsync(SelectedEmployeeId, 0, SelectedDate, int.MaxValue, 1, "");

                var points = new List<Latlng>();
                foreach (var item in response)
                {
                    var marker = new MarkerInfo
                    {
                        Longitude = item.SignInLongitude,
                        Latitude = item.SignInLatitude,
                        Title = item.CustName,
                        IsCalloutShown = true,
                    };

                    var visit = new VisitItemViewModel()
                    {
                        CustName = item.CustName,
                        ChannelType = item.CustChannelTypeId,
                        CustTypeName = item.CustTypeName,
                        CustCode = item.CustCode,
                        CustPhotoUrl = item.CustPhotoUrl,
                        InStoreTime = item.SignOutTime == null || (item.SignOutTime == DateTime.MinValue) || item.IsAutoSignOut
                            ? "--" : item.VisitTime + "分钟",
                        SignInTime = item.SignInTime?.ToString("HH:mm"),
                        SignOutTime = item.SignOutTime == null || (item.SignOutTime == DateTime.MinValue) ? "--" : ((DateTime)item.SignOutTime).ToString("HH:mm"),
                    };

                    // Only rows with a sign-in time reach the list and the route and get the visit
                    // icon. A row without one can still get a marker with the default icon if its
                    // coordinates are positive.
                    if (item.SignInTime != null)
                    {
                        RealVisitCollections.Add(visit);
                        marker.AssetIconFileName = "ICON_MARKER_VISIT";
                        var tempPoints = new Latlng(item.SignInLatitude, item.SignInLongitude);
                        RealVisitPoints.Add(tempPoints);
                    }

                    var temp = new Latlng(item.SignInLatitude, item.SignInLongitude);
                    // This framing list ignores the sign-in time check and keeps only positive
                    // coordinates, so it can differ from RealVisitPoints.
                    if (temp.Latitude > 0 && temp.Longtitude > 0)
                    {
                        points.Add(temp);
                    }

                    if (marker.Longitude > 0 && marker.Latitude > 0)
                    {
                        RealVisitMarkers.Add(marker);
                    }

                   

                }
                // On the plan tab the markers are only stored, and SelecedCommand shows them after
                // a switch back to tab 0.
                if (this.TabIndex == 0)
                {
                    Markers.AddRange(RealVisitMarkers, NotifyCollectionChangedAction.Add);
                }
               
                if (RealVisitPoints.Any())
                {
                    // The line joins the points in the order the service returned the rows.
                    PolyLine = Controls.PolyLine.Create(RealVisitPoints, Color.FromHex("00A5FF"), 12.0f,isPolygon:false);
                }
                if (points.Count > 0)
                {
                    loadCompleAction?.Invoke(points);
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), position: ToastPosition.Bottom);
            }
            finally
            {
                // SearchRequestAsync shows and hides the loading dialog twice, once per search.
                DialogService.HideLoading();
            }
        }
        /// <summary>
        /// 搜索计划拜访记录
        /// </summary>
        /// <returns></returns>
        public async Task SearchPlanRequestAsync()
        {
            DialogService.ShowLoading();
            // Markers and PolyLine are left alone here; they are replaced below only when the plan
            // tab is showing.
            PlanVisitCollections.Clear();
            PlanVisitMarkers.Clear();
            PlanGroupCollect.Clear();
            try
            {
                var response = await _vistiService.VisitPlanListAsync(new VisitPlanCondition()
                {
                    VisitDayBegin = SelectedDate,
                    EmployeeIds = new List<long>() {SelectedEmployeeId}
                });
                var count = 0;

                // Rows with a negative StdCustId fall into neither this group nor the zero-id
                // groups, but the marker loop below still lists and maps them.
                var groupList = response.Where(x => x.StdCustId > 0).GroupBy(item => item.StdCustId)
                                         .ToList();
                // They are grouped before the rows without one are renumbered, so a renumbered
                // row is not grouped twice. The renumbered rows go to the end of the list.
                // Plan rows with no StdCustId are numbered with ids from 0 upwards so that each
                // becomes its own group. For example, three such rows get 0, 1 and 2 and form
                // three one-item groups. This changes StdCustId on the response items themselves,
                // so the marker loop below sees the new ids.
                var data1 = response.FindAll(x => x.StdCustId == 0).Select(m => {
                                                                               m.StdCustId = count++;
                                                                               return m;
                                                                          }).GroupBy(item => item.StdCustId)
                                    .ToList();
                // Groups for rows that had no id come after those with a real id.
                groupList.AddRange(data1);
                foreach (var items in groupList)
                {
                    var list = new List<VisitItemViewModel>();
                    foreach (var item in items)
                    {
                        // Only the grouped entries carry StdCustId; the flat PlanVisitCollections
                        // entries below do not.
                        var visit = new VisitItemViewModel()
                        {
                            CustName = item.CustName,
                            ChannelType = item.CustChannelTypeId,
                            CustTypeName = item.CustTypeName,
                            CustCode = item.CustCode,
                            CustPhotoUrl = item.CustPhotoUrl,
                            StdCustId = item.StdCustId
                        };
                        list.Add(visit);
                    }

                    PlanGroupCollect.Add(list);


                }
                // Every row becomes a list entry, and all plan markers use the plan icon, whether
                // or not a visit happened.
                foreach (var item in response)
                {
                    var marker = new MarkerInfo
                    {
                        Longitude = item.Longitude,
                        Latitude = item.Latitude,
                        Title = item.CustName,
                        IsCalloutShown = true,
                    };

                    var visit = new VisitItemViewModel()
                    {
                        CustName = item.CustName,
                        ChannelType = item.CustChannelTypeId,
                        CustTypeName = item.CustTypeName,
                        CustCode = item.CustCode,
                        CustPhotoUrl = item.CustPhotoUrl,
                    };
                    marker.AssetIconFileName = "ICON_MARKER_VISIT_PLAN";
                    PlanVisitCollections.Add(visit);
                    if (marker.Latitude > 0 && marker.Longitude > 0 )
                    {
                        PlanVisitMarkers.Add(marker);
                    }
                }
                // The plan tab has no route, so the actual-visit line is removed before the plan
                // markers are shown.
                if (TabIndex == 1)
                {
                    PolyLine = null;
                    Markers.Clear();
                    Markers.AddRange(PlanVisitMarkers,NotifyCollectionChangedAction.Add);
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), position: ToastPosition.Bottom);

            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        //切换列表和地图
        public ICommand ChangeViewCommand => new Command(() =>
        {
            ChangViewButtonSelected = !ChangViewButtonSelected;
        });

        /// <summary>
        /// A string parameter is parsed with int.Parse, which throws on non-numeric text; an int is
        /// used as is; any other value leaves TabIndex unchanged. Nothing is rebuilt unless the
        /// index actually changes. For example, "1" while on tab 0 fills Markers from
        /// PlanVisitMarkers, clears the route and frames the plan markers.
        /// </summary>
        public ICommand SelecedCommand => new Command(async param =>
        {
            //循环选项切换
            var oldIndex = TabIndex;
            TabIndex = param is string text ? int.Parse(text) : param is int index ? index : TabIndex;
            if (oldIndex != TabIndex)
            {
                Markers.Clear();
                Markers.AddRange(TabIndex == 0 ? RealVisitMarkers : PlanVisitMarkers, NotifyCollectionChangedAction.Add);
                // Returning to tab 0 builds a fresh route from RealVisitPoints rather than reusing
                // an earlier one.
                PolyLine = TabIndex == 0 ? PolyLine.Create(RealVisitPoints, Color.FromHex("00A5FF"), 12.0f,isPolygon:false) : null;
                // Only markers with both coordinates positive count toward framing; if none
                // qualify, loadCompleAction is not called.
                var CacluteCenterPoints = new List<Latlng>();
                foreach (var item in Markers)
                {
                    if (item.Latitude > 0 && item.Longitude > 0)
                    {
                        var temp = new Latlng(item.Latitude, item.Longitude);
                        CacluteCenterPoints.Add(temp);
                    }
                }

                if (CacluteCenterPoints.Count > 0)
                {
                    loadCompleAction(CacluteCenterPoints);
                }
            }
        });
        /// <summary>
        /// A negative OldPosition, as on the first selection, is ignored. Each tab fetches only
        /// while its list is empty, so a tab whose search returned no rows searches again on every
        /// visit. This command does not change TabIndex.
        /// </summary>
        public ICommand TabChangedCommand => new AsyncCommand<TabSelectionChangedEventArgs>(async (args) => 
        {
            if (args.OldPosition < 0) return;
            switch (args.NewPosition)
            {
                case (int)VisiItabEnum.Real:
                    if (RealVisitCollections.Count > 0)
                        return;
                    await SearchRealVisitRequestAsync();
                    break;
                case (int)VisiItabEnum.Plan:
                    if (PlanVisitCollections.Count > 0)
                        return;
                    await SearchPlanRequestAsync();
                    break;
            }

            return;
        });

    }
}
