/*
 * Backs a searchable distributor picker. The search command fetches either one sales region's
 * distributors or all distributors matching the keyword, optionally drops invalid ones, marks the
 * one whose id equals SelectedId, and replaces Items in one step. Initialize reuses items that are
 * already loaded by refreshing only their selection flags; otherwise it waits briefly and runs the
 * first search.
 */
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class DistributorPickViewModel : DataPickBaseViewModel<DistributorPickItemModel>
    {
        /// <summary>
        /// The service starts as whatever IBaseDataService the dependency service supplies, and
        /// ForceOnline can replace it.
        /// </summary>
        private IBaseDataService _service = DependencyService.Resolve<IBaseDataService>();

        private string _keyword;
        private CancellationTokenSource _searchCancellation;
        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        /// <summary>
        /// 搜索指定销区
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 过滤无效经销商（目前只作用于销区经销商）
        /// /// </summary>
        public bool IgnoreInvalid { get; set; }

        public bool ForceOnline
        {
            set
            {
                // Setting true pins the remote BaseDataService and false goes back to the
                // registered service, so set it before SearchCommand runs for it to affect that
                // search.
                _service = value ? new BaseDataService() : DependencyService.Resolve<IBaseDataService>();
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    IsBusy = true;
                    await Proxy.GuardAsync(async () =>
                    {
                        // Any earlier search's token source that has not yet been cancelled is
                        // cancelled before a new one is created for this search.
                        if (_searchCancellation != null && !_searchCancellation.IsCancellationRequested)
                        {
                            _searchCancellation.Cancel();

                        }
                        _searchCancellation = new CancellationTokenSource();

                        List<DistributorDto> originList;
                        // A positive RegionId limits the query to that region's distributors. A
                        // RegionId of 0 or below searches all distributors by name or code, asking
                        // for page 1 with a page size of 10000.
                        if (RegionId > 0)
                        {
                            originList = await _service.GetDistributorsOfRegionAsync(RegionId, Keyword);
                        }
                        else
                        {
                            var queryCondition = new DistributorQueryDto { NameOrCode = Keyword };
                            originList = await _service.GetDistributorsAsync(queryCondition, 1, 10000);
                        }

                        //filter
                        if (originList == null || originList.Count == 0)
                        {
                            // A null or empty result clears the list, so an earlier search's items
                            // are not left on screen.
                            Items.Clear();
                            return;
                        }

                        var aimList = new List<DistributorPickItemModel>();
                        foreach (var dto in originList)
                        {
                            // The IgnoreInvalid filter runs after fetching, so it applies to the
                            // results of both the region query and the general query.
                            if (IgnoreInvalid && !dto.IsValid) continue;

                            var item = new DistributorPickItemModel(dto)
                            {
                                Selected = dto.Id == SelectedId
                            };
                            aimList.Add(item);
                        }

                        // ReplaceRange swaps the whole list at once, and the previous results stay
                        // visible until the new ones arrive.
                        Items.ReplaceRange(aimList);
                    });
                    IsBusy = false;
                });
            }
        }

        public override async void Initialize()
        {
            // When items already exist, no new query is made and only Selected is recomputed
            // against the current SelectedId.
            if (Items.Any())
            {
                foreach (var item in Items)
                {
                    item.Selected = item.Id == SelectedId;
                }
                return;
            }

            // 防止虚拟键盘弹出时，页面展示闪动
            await Task.Delay(300);
            SearchCommand.Execute(null);

        }
    }
}
