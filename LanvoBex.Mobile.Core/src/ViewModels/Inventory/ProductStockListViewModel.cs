/*
 * Runs the paged stock search and the totals shown above the list. SearchCommand and
 * RefreshCommand both cancel the running request and reset page and items. They then run the page
 * search and the summary in parallel with one condition, while LoadCommand appends the next page
 * when the last row appears. InitializeAsync loads warehouses and filters first, then starts a
 * search. Group users without a chosen distributor get no loading or search.
 * ReleaseManagedResources unhooks the product line, brand and category handlers and empties those
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public partial class ProductStockListViewModel:ViewModelBase
    {
        /// <summary>
        /// Resolved from DependencyService at construction; it serves the page search and the
        /// summary.
        /// </summary>
        private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();
        /// <summary>
        /// 刷新标识
        /// </summary>
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }
        
        /// <summary>
        /// 是否还有未展示到列表的数据
        /// </summary>
        private bool HasMore { get; set; } = true;

        private string SubmittedKeyword { get; set; }
        
        /// <summary>
        /// Counts pages already loaded; requests ask for PageNumber + 1, so the first request after
        /// a reset is page 1.
        /// </summary>
        private int PageNumber { get; set; }
        
        public ObservableRangeCollection<ProductStockItemModel> Items { get; } = new ObservableRangeCollection<ProductStockItemModel>();

        /// <summary>
        /// 总批发量
        /// </summary>
        private decimal? _totalAvailableQuantity;
        public decimal? TotalAvailableQuantity
        {
            get => _totalAvailableQuantity;
            set => SetProperty(ref _totalAvailableQuantity, value);
        }
        /// <summary>
        /// 总可用重量
        /// </summary>
        private decimal? _totalAvailableWeight;
        public decimal? TotalAvailableWeight
        {
            get => _totalAvailableWeight;
            set => SetProperty(ref _totalAvailableWeight, value);
        }

        private readonly DataPickPageContainer _pickPageContainer = new DataPickPageContainer();
        /// <summary>
        /// 下拉刷新获取数据的命令
        /// </summary>
        public ICommand RefreshCommand => new AsyncCommand(async () =>
        {
            Cancel();
            // A group user with no distributor only gets the spinner cleared; no list or totals
            // load.
            if (IsGroupUser && DistributorId == 0)
            {
                IsRefreshing = false;
                return;
            }

            IsRefreshing = true;
            PageNumber = 0;
            ResetData();

            //如果为会进仓，搜索前要先去拉库存
            if ((SelectWarehouse?.IsVanSale ?? false) && IsDistributorUser)
            {
                // Only the selected warehouse is downloaded here, and the search runs whether the
                // download succeeded or failed.
                var tcs = new TaskCompletionSource<bool>();
                DownloadStocks(new List<long> {SelectWarehouse.Data.Id}, () => { tcs.SetResult(true); },
                    _ => { tcs.SetResult(false); });
                await tcs.Task;
            }
            // The continuation clears the spinner whether the search and summary finished or
            // failed.
            await Task.WhenAll(GetSummaryAsync(), SearchAsync())
                .ContinueWith(_ => { IsRefreshing = false; });
        });
        /// <summary>
        /// 执行搜索的命令
        /// </summary>
        public ICommand SearchCommand => new AsyncCommand(async () =>
        {
            Cancel();
            if (IsGroupUser && DistributorId == 0)
            {
                return;
            }

            IsBusy = true;
            // The keyword is fixed here so later pages loaded by LoadCommand reuse it even if
            // Keyword is edited.
            SubmittedKeyword = Keyword;
            PageNumber = 0;
            ResetData();
             await Task.WhenAll(GetSummaryAsync(), SearchAsync())
                     .ContinueWith(_ => { IsBusy = false; });
        });

        /// <summary>
        /// 底部加载命令
        /// </summary>
        public ICommand LoadCommand => new AsyncCommand<ItemVisibilityEventArgs>(async args =>
        {
            // Acts only when the last row appears: with 20 items, index 19 loads more and index 18
            // does not. An empty list is skipped because the first page comes from SearchCommand.
            if (args == null || args.ItemIndex < Items.Count - 1)
            {
                return;
            }

            if (IsBusy || !HasMore || Items.Count == 0)
            {
                return;
            }

            IsBusy = true;
            await SearchAsync(() => IsBusy = false);
        });


        public override async Task InitializeAsync(Action completedAction = null)
        {
            // Returning here skips completedAction, so callers get no completion call until a
            // distributor is chosen.
            if (IsGroupUser && DistributorId <= 0)
            {
                return;
            }

            await Task.WhenAll(InitWarehouseAsync(),
                    InitQueryConditionAsync());
            await Proxy.GuardAsync(async () =>
            {
                // The command is started, not awaited, so completedAction can run while the search
                // is still loading.
                SearchCommand.Execute(null);
                await Task.CompletedTask;
            }, null, async () =>
            {
                completedAction?.Invoke();
                await Task.CompletedTask;
            });
        }
        
        private CancellationTokenSource _searchCancellation;
        /// <summary>
        /// 取消查询
        /// </summary>
        private void Cancel()
        {
            if (_searchCancellation != null && !_searchCancellation.IsCancellationRequested)
                _searchCancellation.Cancel();
            _searchCancellation = new CancellationTokenSource();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private async Task SearchAsync(Action completedAction = null)
        {
            await Proxy.GuardAsync(async () =>
            {
                var (condition, warehouseType) = GenerateCondition();
                var dtos = await _inventoryService.SearchProductStockAsync(condition, warehouseType, PageNumber + 1, 10, _searchCancellation.Token);
                // Pages hold 10 rows: 10 returned means more may follow, 7 means the end.
                HasMore = dtos.Count >= 10;
                var items = dtos.Select(dto => new ProductStockItemModel
                {
                    Id = dto.Id,
                    Code = dto.MinBarCode,
                    Name = dto.ProdName,
                    TotalQuantity = dto.RealityTruchQty,
                    AvailableQuantity = dto.UsableTruchQty,
                    TotalWeight = dto.RealityTruchWgt,
                    AvailableWeight = dto.UsableQtyWgt
                });
                Items.AddRange(items, NotifyCollectionChangedAction.Add);
                // Advanced only after the page is added, so a failed request fetches the same page
                // next time.
                PageNumber++;
            }, async exception => { await Task.CompletedTask; }, async ()=>
            {
                completedAction?.Invoke();
                await Task.CompletedTask;
            });
        }

        /// <summary>
        ///重置数据
        /// </summary>
        private void ResetData()
        {
            Items.Clear();
            // Totals go back to null so the view shows no figures from the previous filter until
            // the summary returns.
            TotalAvailableWeight = null;
            TotalAvailableQuantity = null;
        }

        private async Task GetSummaryAsync()
        {
            await Proxy.GuardAsync(async () =>
            {
                //获取统计数据
                var (condition, warehouseType) = GenerateCondition();
                var result = await _inventoryService.GetProductStockSummaryAsync(condition, warehouseType, _searchCancellation.Token);
                // Values are set on the main thread, rounded to 2 places; a null result leaves
                // them null.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (result == null)
                        return;
                    TotalAvailableQuantity = result.TotalQuantity.Round(2);
                    TotalAvailableWeight = result.TotalWeight.Round(2);
                });
            }, null, null);
        }

        /// <summary>
        /// Line and brand handlers are removed before clearing. Categories are unhooked and cleared
        /// through ClearCategories.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
            foreach (var productLine in ProductLinesSource)
            {
                productLine.ButtonSelected -= ProdLineSelected;
            }
            foreach (var brand in BrandsSource)
            {
                brand.ButtonSelected -= BrandSelected;
            }
            ProductLinesSource.Clear();
            BrandsSource.Clear();
            ClearCategories();
            ClearBrands();
        }
    }
}
