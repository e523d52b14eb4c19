/*
 * Hosts three customer-list tabs (all, in-route and out-of-route) and switches between them
 * through TabIndex. Changing TabIndex runs OnTabChanged. On the first entry into the in-route tab,
 * it resolves the current visit route and makes sure that route's customers exist locally. It then
 * uses the same route customer ids as the in-route tab's include filter and the out-of-route tab's
 * exclude filter. Activating a tab initializes it lazily. Map markers, marker fetches and download
 * commands are forwarded to the current tab or to the first tab. If there is no route or loading
 * fails, the selection falls back to the previous tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Models.DaliyChemical;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Implements.Remote;
using Xamarin.Forms;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.DailyChemical
{
    public class DailyChemicalCpCustomerListViewModel : CpCustomerListViewModel
    {
        public List<DailyChemicalCpCustomerListViewModelX> Tabs { get; } = new List<DailyChemicalCpCustomerListViewModelX>();

        private readonly ICustomerService _customerService = DependencyService.Resolve<ICustomerService>();

        public DailyChemicalCpCustomerListViewModel(CustomerViewModel parent, string tabTitle, ImageSource normalIcon, ImageSource selectedIcon)
            : base(parent, tabTitle, normalIcon, selectedIcon)
        {
            //add tabs
            Tabs.Add(new DailyChemicalCpCustomerListViewModelX(DailyChemicalCpCustomerTab.All, this, this.Parent));
            // Marking the filtered ids as must-include keeps the route customers in this tab's
            // results.
            Tabs.Add(new DailyChemicalCpCustomerListViewModelX(DailyChemicalCpCustomerTab.VisitInRoute, this, this.Parent){IsMustIncludeFilteredCustomers = true});//线路内客户
            Tabs.Add(new DailyChemicalCpCustomerListViewModelX(DailyChemicalCpCustomerTab.VisitOutRoute, this, this.Parent){PlanVisitType = CpPlanVisitType.Customer});//线路外客户
            // 默认为全部
            TabIndex = 0;
        }


        /// <summary>
        /// Starting at -1 makes the constructor's assignment of 0 a real change, so
        /// OnTabChanged(-1, 0) runs and activates the first tab.
        /// </summary>
        private int _tabIndex = -1;

        public DailyChemicalCpCustomerListViewModelX CurTabModel => Tabs[TabIndex];

        public int TabIndex
        {
            get { return _tabIndex; }
            set
            {
                // Setting the same index again does nothing and does not re-run the tab logic.
                if (_tabIndex == value) return;

                int _oldIndex = _tabIndex;
                _tabIndex = value;
                // The returned task is not awaited, so _tabIndex already holds the new value while
                // the route work runs. Change notification is raised only at the end of
                // OnTabChanged.
                OnTabChanged(_oldIndex, _tabIndex);
            }
        }

        /// <summary>
        /// The route setup runs only while the in-route tab has no filter yet. After a success the
        /// filter is set, so later visits skip straight to activation. A failure resets the filter
        /// to null, so the next visit tries again.
        /// </summary>
        private async Task OnTabChanged(int oldIndex, int newIndex)
        {
            // 若进入客户线路内，则需要重新设定筛选条件
            if (CurTabModel.TableCode == DailyChemicalCpCustomerTab.VisitInRoute && CurTabModel.FilteredCustomerIds == null)
            {
                // 从当日日报检查模型获取当前线路，防止日报检查完成之前没有
                await DailyChemicalCheckService.Instance.GetSelectedVisiteRouteAsync();

                // fetchCusts decides whether all route customers must be downloaded by id before
                // filtering, instead of relying on local data.
                bool fetchCusts = false;
                List<long> custIds;
                if (DailyChemicalCheckService.Instance.CurrentVisitRoute == null)
                {
                    fetchCusts = true;
                    // With no selected route, the route from GetRouteAsync is used and its
                    // customers are always fetched.
                    var route = await DailyChemicalCheckService.Instance.GetRouteAsync();
                    if (route == null)
                    {
                        GetService<IToastService>().ShowToastAsync("需要您先设置线路以继续操作", 2500);
                       
                        // Assigning TabIndex here re-enters OnTabChanged with the tabs swapped.
                        // From the initial index -1 it falls back to tab 0.
                        TabIndex = IsLegalTabIndex(oldIndex) ? oldIndex : 0;
                        return;
                    }

                    custIds = route.StdCustIds;
                }
                else
                {
                    custIds = DailyChemicalCheckService.Instance.CurrentVisitRoute.StdCustIds ?? new List<long>();
                    CurTabModel.FilteredCustomerIds = custIds;
                    // 防止 是否在线路限制策略 为“不限制”时会有下面的check，故不能依赖 CpCustomerListViewModel.LoadDataAsync 方法里，需要先单独查询一条数据
                    if (custIds.Count > 0)
                    {
                        // Only the first route customer is queried as a probe. If it is missing
                        // locally, the whole id list is fetched.
                        var twoStepsTask = _customerService.QueryCpCustomerListAsync(new ListQueryCondition
                        {
                            FilteredCustomerIds = custIds.Take(1).ToList()
                        });
                        // The probe counts as missing when the result, its Items or the item count
                        // is null or empty. For example, a route with ids [7, 9] where customer 7
                        // returns no rows sets fetchCusts to true.
                        fetchCusts = await twoStepsTask.ContinueWith(task => task.Result == null
                            || task.Result.Items == null || task.Result.Items.Count == 0, TaskContinuationOptions.ExecuteSynchronously);
                    }
                }
                // 第一个线路条件查询
                DialogService.ShowLoading("正在获取线路客户...");
                try
                {
                    if (fetchCusts)
                    {
                        // The fetch uses RequestCancellationTokenSource, so cancelling that source
                        // aborts the download and lands in the catch below.
                        await _customerService.FetchCustomersByIdAsync(custIds, RequestCancellationTokenSource.Token);
                    }
                    CurTabModel.FilteredCustomerIds = custIds;
                    // 线路外客户设定筛选条件
                    var config = Tabs.Find(tab => tab.TableCode == DailyChemicalCpCustomerTab.VisitOutRoute); 
                    if (config != null) // 不可能是null的
                    {
                        // The out-of-route tab excludes exactly the ids the in-route tab includes,
                        // so no customer appears in both tabs.
                        config.NotIncludeCustomerIds = custIds;
                    }
                }
                catch (Exception ex)
                {
                    await GetService<IToastService>().ShowToastAsync(GetMessageForHttpException(ex), 2500);
                    // Clearing the in-route filter lets the next switch to this tab retry the
                    // whole route setup.
                    Tabs.Find(tab => tab.TableCode == DailyChemicalCpCustomerTab.VisitInRoute).FilteredCustomerIds = null;
                    TabIndex = IsLegalTabIndex(oldIndex) ? oldIndex : 0;
                    return;
                }
                finally
                {
                    DialogService.HideLoading();
                }
            }
            // The old tab is deactivated only after the route step succeeds. The failure paths
            // return earlier and change the index themselves.
            if (IsLegalTabIndex(oldIndex))
            {
                Tabs[oldIndex].IsActive = false;
            }


            // Setting IsActive triggers Initialize on a tab that has not been loaded yet.
            CurTabModel.IsActive = true;
            if (CurTabModel.Initialized)
            {
                // An already-loaded tab restores its cached markers right away instead of waiting
                // for a new marker fetch.
                Markers.ReplaceRange(CurTabModel.MapMakerInfos);
            }
            RaisePropertyChanged(nameof(TabIndex));
        }

        /// <summary>
        /// 当前tab
        /// </summary>
        public DailyChemicalCpCustomerTab CurrTabCode => CurTabModel.TableCode;
        /// <summary>
        /// Guards against the initial -1 index and any value past the end of Tabs.
        /// </summary>
        private bool IsLegalTabIndex(int index) => index >= 0 && index < Tabs.Count;

        protected override CpCustomerListViewModelX CreateModelX()
        {
            return null; // DONNOT CreateModelX, use tabs instead
        }
        /// <summary>
        /// Each tab's refresh is started without awaiting it, so the tabs reload concurrently.
        /// </summary>
        public void RefreshAll()
        {
            foreach (var tab in Tabs)
            {
                tab.RefreshAsync();
            }
        }

        public override void OnPageChange(bool isSelfTop)
        {
            base.OnPageChange(isSelfTop);
            foreach (var tab in Tabs)
            {
                // Every tab, active or not, gets the page's top-of-stack state.
                tab.ChangeBinding(isSelfTop);
            }
        }

        public override Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            // Markers always come from the tab selected at call time.
            return CurTabModel.FetchMarkersAsync(size, coord, cancellationToken);
        }

        /// <summary>
        /// Both download commands come from the first tab. When there are no tabs they fall back to
        /// commands that do nothing.
        /// </summary>
        public ICommand DownloadDetailDataCommand => Tabs.Count > 0 ? Tabs[0].DownloadDetailDataCommand : new Command(() => { });
        public ICommand DownloadListCommand => Tabs.Count > 0 ? Tabs[0].DownloadListCommand : new Command(() => { });

    }
}
