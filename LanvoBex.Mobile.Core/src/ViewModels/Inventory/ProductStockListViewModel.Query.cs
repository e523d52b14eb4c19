/*
 * Drives the warehouse, product line and brand filter panels and turns their choices into the
 * stock query. Taps only flip IsSelected on the button models. A Query command copies those flags
 * into the Selected id lists, and GenerateCondition reads those lists for both the page search and
 * the totals. Opening a panel re-marks the buttons from the last applied lists, so choices left
 * unapplied are dropped. Brands are reloaded from the service for the chosen product lines.
 * Categories are built locally from the selected lines' own category lists. Picking a different
 * distributor stores its ids and reruns InitializeAsync.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 查询条件的处理逻辑
    /// </summary>
    public partial class ProductStockListViewModel
    {
        /// <summary>
        /// 仓库过滤
        /// </summary>
        public bool ShowWarehouseFilter
        {
            get => _showWarehouseFilter;
            set
            {
                SetProperty(ref _showWarehouseFilter, value);
                if(!value)
                    return;
                // Only the warehouse whose id matches the applied SelectWarehouse ends up marked;
                // when SelectWarehouse is null, none is.
                foreach (var warehouse in WarehouseSource)
                {
                    warehouse.IsSelected = SelectWarehouse != null && SelectWarehouse.Data.Id == warehouse.Data.Id;
                }
            }
        }

        /// <summary>
        /// 产品线筛选
        /// </summary>
        public bool ShowProductLineFilter
        {
            get => _showProductLineFilter;
            set
            {
                SetProperty(ref _showProductLineFilter, value);
                if(!value)
                    return;
                if (!ShowBrandFilter) //保证单一的过滤面板情况下，才会重置
                {
                    foreach (var productLine in ProductLinesSource)
                        productLine.IsSelected = SelectedProductLineIds != null &&
                                                 SelectedProductLineIds.Contains(productLine.Data.ProdLineId);
                    foreach (var productBrand in BrandsSource)
                        productBrand.IsSelected = SelectedProductBrandIds?.Contains(productBrand.Data.ProdBrandId) ?? false;
                }
                    
                // ProdLineSelected treats this line as the one to switch off when another is
                // tapped; with several lines marked, only the first counts.
                CurrentProductLine = ProductLinesSource?.FirstOrDefault(p => p.IsSelected);
                // Categories are rebuilt for the marked lines, pre-marking only the applied
                // category ids, so unapplied category taps are lost.
                ResetCategories(SelectedProductCategoriesIds);
            }
        }
        /// <summary>
        /// 品牌筛选
        /// </summary>
        public bool ShowBrandFilter
        {
            get => _showBrandFilter;
            set
            {
                SetProperty(ref _showBrandFilter, value);
                if (value)
                {
                    List<long> selectIds, filterProductLineIds;
                    // Both flags are true when the product line panel is open and ShowBrandCommand
                    // sets this to true before it closes that panel.
                    if (ShowProductLineFilter)
                    {
                        //如果两个筛选面板都打开，会同时筛选耙品牌和产品线，所以这里要优先适配 品牌->产品线
                        //因为左边是集合，并集，所以有选中未应用的过滤条件，优先把选中未应用的条件放在最前面，并且去除掉冗余的ID
                        selectIds = BrandsSource.Where(b => b.IsSelected).Select(b => b.Data.ProdBrandId)
                            .Union(SelectedProductBrandIds ?? new List<long>()).ToList();
                        filterProductLineIds = ProductLinesSource.Where(p=> p.IsSelected).Select(p=> p.Data.ProdLineId).ToList();
                    }
                    else
                    {
                        // These may be null when nothing was applied; null brand ids mark no brand
                        // and null line ids make the reload ask for no product lines.
                        selectIds =  SelectedProductBrandIds;
                        filterProductLineIds = SelectedProductLineIds;
                        //如果面板框未展开，点击应用搜索，数据会无法展示，这里先把产品线保存下来
                        foreach (var productLine in ProductLinesSource)
                            productLine.IsSelected = filterProductLineIds != null &&
                                                     filterProductLineIds.Contains(productLine.Data.ProdLineId);
                    }
                    
                    // Not awaited, so the setter returns before brands arrive; the brand token
                    // keeps a slower earlier reload from overwriting this one.
                    ResetBrandWithProductLines(selectIds, filterProductLineIds);
                }
            }
        }
        /// <summary>
        /// 已选择产品线
        /// </summary>
        public bool HasProductLineSelected => SelectedProductLineIds?.Count > 0;
        
        /// <summary>
        /// 已选择产品品牌
        /// </summary>
        public bool HasProductBrandSelected => SelectedProductBrandIds?.Count > 0;

        /// <summary>
        /// Null means no filter on that field; QueryProductLineCommand turns empty lists into null
        /// before searching.
        /// </summary>
        private List<long> SelectedProductLineIds { get; set; }

        private List<long> SelectedProductBrandIds { get; set; }
        private List<long> SelectedProductCategoriesIds { get; set; }
        /// <summary>
        /// Each read builds a new command. Opening one panel this way closes the other two, and the
        /// panel being opened is set first. That order lets the other panels' setters see it as
        /// already open.
        /// </summary>
        public ICommand ShowWarehouseFilterCommand => new Command(() =>
        {
            ShowWarehouseFilter = !ShowWarehouseFilter;
            if (ShowWarehouseFilter)
            {
                ShowProductLineFilter = false;
                ShowBrandFilter = false;
            }
        });

        public ICommand ShowProductLineCommand => new Command(() =>
        {
            // When switching from the brand panel, ShowBrandFilter is still true here, so the
            // setter keeps the current flags instead of re-marking them from the applied lists.
            ShowProductLineFilter = !ShowProductLineFilter;
            if (ShowProductLineFilter)
            {
                ShowWarehouseFilter = false;
                ShowBrandFilter = false;
            }
        });

        public ICommand ShowBrandCommand => new Command(() =>
        {
            // When switching from the product line panel, ShowProductLineFilter is still true
            // here, so the brand setter merges pending and applied brand ids.
            ShowBrandFilter = !ShowBrandFilter;
            if (ShowBrandFilter)
            {
                ShowProductLineFilter = false;
                ShowWarehouseFilter = false;
            }
        });

        public ICommand ResetProductLineCommand => new Command(() =>
        {
            var hasSelect = false;
            foreach (var productLine in ProductLinesSource.Where(productLine => productLine.IsSelected))
            {
                if (!hasSelect)
                    hasSelect = true;
                productLine.IsSelected = false;
            }

            // The categories are copied first because ClearCategories empties the collection and
            // unhooks them; their flags are then cleared on the copy. Applied ids and brands are
            // left as they are.
            var allCategories = new List<FilterButtonModel<ProductCategoryDto>>(CategoiresSource);
            ClearCategories();
            foreach (var category in allCategories)
            {
                category.IsSelected = false;
            }
        });


        /// <summary>
        /// Only the pending flags are cleared; SelectedProductBrandIds keeps its value until a
        /// query command runs.
        /// </summary>
        public ICommand ResetBrandCommand => new Command(() =>
        {
            foreach (var brand in BrandsSource)
                brand.IsSelected = false;
        });

        public ICommand ResetWarehouseCommand => new Command(() => ResetWarehouse());

        /// <summary>
        /// With nothing marked, the first warehouse is used. SelectWarehouse is only null when the
        /// list is empty, and then the condition sends no warehouse ids.
        /// </summary>
        public ICommand QueryWarehouseCommand => new Command(() =>
        {
            var selectWarehouse = WarehouseSource.FirstOrDefault(w => w.IsSelected);
            if (selectWarehouse == null && WarehouseSource.Any())
                selectWarehouse = WarehouseSource[0];
            SelectWarehouse = selectWarehouse;
            ShowWarehouseFilter = false;
            SearchCommand.Execute(null);
        });

        public ICommand QueryProductLineCommand => new Command(async () =>
        {
            ShowProductLineFilter = false;
            ShowBrandFilter = false;
            SelectedProductLineIds = ProductLinesSource
                .Where(p => p.IsSelected)
                .Select(p => p.Data.ProdLineId).ToList();
            SelectedProductCategoriesIds = CategoiresSource
                .Where(c => c.IsSelected)
                .Select(c => c.Data.Id).ToList();
            await ResetBrandWithProductLines(BrandsSource.Where(b => b.IsSelected).Select(b => b.Data.ProdBrandId).ToArray().ToList(), SelectedProductLineIds); //加载刚才选择的品牌
            SelectedProductBrandIds = BrandsSource.Where(b => b.IsSelected).Select(b => b.Data.ProdBrandId).ToList();
            // Empty lists become null so the request carries no filter and the Has... flags read
            // false, since null ?.Count > 0 is false.
            if (!SelectedProductBrandIds.Any())
                SelectedProductBrandIds = null;
            if(!SelectedProductLineIds.Any())
                SelectedProductLineIds = null;
            if (!SelectedProductCategoriesIds.Any())
                SelectedProductCategoriesIds = null;
            RaisePropertyChanged(nameof(HasProductLineSelected));
            RaisePropertyChanged(nameof(HasProductBrandSelected));
            SearchCommand.Execute(null);
        });

        /// <summary>
        /// Applying from the brand panel takes the same path, so lines, categories and brands are
        /// all applied together.
        /// </summary>
        public ICommand QueryBrandCommand => new Command(() => QueryProductLineCommand?.Execute(null));

        /// <summary>
        /// Only the "Distributor" argument yields a page; any other value does nothing. Errors
        /// raised while building or showing the page appear as a toast.
        /// </summary>
        public ICommand ShowChoosePageCommand => new AsyncCommand<string>(async (args) =>
        {
            await Proxy.GuardAsync(async () =>
            {
                DataPickPage page = null;
                if (args == "Distributor")
                {
                    page = GetDistributorPickPage(args);
                }
                if (page != null)
                    await NavigationHelper.PushPopupAsync(page);
            }, async exception =>
            {
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
        });

        /// <summary>
        /// The cached page is removed first so a new page is built each time, preselecting the
        /// current DistributorId. Picking the same distributor returns without work. Any other pick
        /// stores its id, name and CompanyId and reruns InitializeAsync, which reloads warehouses
        /// and product lines and then searches.
        /// </summary>
        private DataPickPage GetDistributorPickPage(string args)
        {
            _pickPageContainer.TryRemove(args);
            return _pickPageContainer.GetOrAdd<DistributorPickPage>(args, () => CurrentUserCompanyId <= 1, page =>
            {
                page.ForceOnLine = true;
                page.SelectedId = DistributorId;
            }, async result =>
            {
                if (DistributorId == result.Id)
                    return;
                DistributorId = result.Id;
                DistributorName = result.Name;
                CompanyId = result.Get<long>("CompanyId");
                await InitializeAsync();
            });
        }
        /// <summary>
        /// Search and summary both call this, so the list and the totals use the same applied
        /// filters and SubmittedKeyword. Group users also send the single selected distributor and
        /// its company. Without a selected warehouse, the warehouse type falls back to Default.
        /// </summary>
        private Tuple<ProductStockQueryDto, WarehouseTypeEnum> GenerateCondition()
        {
            var conditionSearch = new ProductStockQueryDto
            {
                CodeOrName = SubmittedKeyword,
                WareHouseIds = SelectWarehouse == null ? null : new List<long> { SelectWarehouse.Data.Id },
                UnitType = UnitTypeEnum.Min, //明细单位
                ProdLineIds = SelectedProductLineIds,
                ProdBrandIds = SelectedProductBrandIds,
                ProdCategoryIds = SelectedProductCategoriesIds,
                IsExist = true,
                IsShowDisableWarehouse = false
            };
            if (IsGroupUser)
            {
                conditionSearch.DistributorIds = new List<long> { DistributorId };
                conditionSearch.CompanyId = CompanyId;
            }

            var warehouseType = SelectWarehouse?.Data?.GetWarehouseType() ?? WarehouseTypeEnum.Default;
            return Tuple.Create(conditionSearch, warehouseType);
        }
        /// <summary>
        /// Makes the warehouse choice single-select: every flag is cleared, then only the given
        /// model, or the first warehouse when none is given, is marked.
        /// </summary>
        private void ResetWarehouse(WarehouseFilterModel pickWarehouse = null)
        {
            foreach (var warehouse in WarehouseSource)
            {
                warehouse.IsSelected = false;
            }
                
            var select = pickWarehouse ?? (WarehouseSource.Any() ? WarehouseSource[0] : null);
            if (select != null)
                select.IsSelected = true;
        }
        private async Task InitWarehouseAsync()
        {
            await Proxy.GuardAsync(async () =>
            {
                // A null service result becomes an empty list. When DistributorId is above zero,
                // warehouses with TypeCode "5" are left out.
                var warehouses = await _productService.GetWarehousesAsync(DistributorId).ContinueWith(task =>
                {
                    if (task.Result == null)
                        return Enumerable.Empty<WarehouseFilterModel>();
                    return task.Result.Where(t => DistributorId > 0 ? t.TypeCode != "5" : true)
                        .Select(r => new WarehouseFilterModel(r)).ToArray();
                });
                foreach (var warehousePick in warehouses)
                {
                    warehousePick.ButtonSelected += WarehouseSelected;
                }
                WarehouseSource.Clear();
                WarehouseSource.AddRange(warehouses, NotifyCollectionChangedAction.Add);
                //加载完成默认选择一个仓库过滤
                if (WarehouseSource.Any())
                {
                    // Group users default to the TypeCode "1" warehouse with the highest Id, which
                    // can be null if there is none; other users get the first warehouse.
                    if (IsGroupUser)
                    {
                        SelectWarehouse = WarehouseSource.Where(t => t.TypeCode == "1").OrderByDescending(t => t.Id).FirstOrDefault();
                    }
                    else
                    {
                        SelectWarehouse = WarehouseSource[0];
                    }

                }
            });
            // For a distributor user whose default warehouse is a van-sale one, stock for every
            // van-sale warehouse is downloaded before the first search. The TaskCompletionSource
            // keeps the loading dialog up until the download reports success or failure.
            if ((SelectWarehouse?.IsVanSale ?? false) && IsDistributorUser)
            {
                DialogService.ShowLoading("下载库存数据...");
                var tcs = new TaskCompletionSource<bool>();
                DownloadStocks(null, () => { tcs.SetResult(true); }, _ => { tcs.SetResult(false); });
                var stocksDownloaded = await tcs.Task;
                DialogService.HideLoading();
                if(!stocksDownloaded)
                    DialogService.Toast("库存下载失败");
            }
        }

        /// <summary>
        /// A null or empty id list means every van-sale warehouse. Ids go out in batches of 8, so
        /// 19 ids make three requests of 8, 8 and 3. Zip combines the batches, and next runs on the
        /// captured synchronization context for each combined result. The subscription ends when
        /// LifeObservable fires.
        /// </summary>
        private void DownloadStocks(List<long> ids, Action next, Action<Exception> error = null)
        {
            if (ids == null || ids.Count == 0)
            {
                ids = WarehouseSource
                    .Where(w => w.IsVanSale)
                    .Select(w => w.Data.Id)
                    .ToList();
            }

            var observers = new List<IObservable<bool>>();
            for (var i = 0; i < ids.Count; i += 8)
            {
                observers.Add(_productService.FetchStockInfosWithWarehouseObservable(ids.Skip(i).Take(8).ToList(), DistributorId));
            }
            observers.Zip()
                .SubscribeOn(System.Reactive.Concurrency.Scheduler.Default)
                .ObserveOn(SynchronizationContext.Current)
                .TakeUntil(LifeObservable)
                .Subscribe(_ =>
                {
                    next?.Invoke();
                }, exception =>
                {
                    error?.Invoke(exception);
                });
        }

        /// <summary>
        /// 初始化查询过滤条件
        /// </summary>
        /// <returns></returns>
        private async Task InitQueryConditionAsync()
        {
            await Proxy.GuardAsync(async () =>
            {
                // Starts a brand reload with no selection and no product lines without waiting for
                // it, while the product lines for CompanyId load.
                ResetBrandWithProductLines(null, null);
                var productLines = await _productService
                    .GetProductLinesAsync(new ProductLineQueryCondition
                    {
                        CompanyId = CompanyId,
                    })
                    .ContinueWith(task => task.Result?.Select(r => new FilterButtonModel<ProductLineDto>(r.ProdLineName, r)).ToArray() ?? new FilterButtonModel<ProductLineDto>[0]);
                foreach (var productLine in productLines)
                {
                    productLine.ButtonSelected += ProdLineSelected;
                }
                ProductLinesSource.Clear();
                ProductLinesSource.AddRange(productLines, NotifyCollectionChangedAction.Add);


            });
            
        }

        /// <summary>
        /// Product lines act as single-select with toggle. If A is current and B is tapped, A is
        /// cleared, B is marked and becomes current. Tapping B again only clears B. Categories are
        /// then rebuilt, keeping the categories marked at that moment.
        /// </summary>
        private void ProdLineSelected(object sender, FilterButtonModel<ProductLineDto> e)
        {
            if (CurrentProductLine == e)
            {
                e.IsSelected = !e.IsSelected;
            }
            else 
            {
                if(CurrentProductLine != null)
                    CurrentProductLine.IsSelected = false;
                e.IsSelected = true;
                CurrentProductLine = e;
            }
            RaisePropertyChanged(nameof(HasProductLineSelected));
            ResetCategories(CategoiresSource.Where(c => c.IsSelected)
                .Select(c => c.Data.Id)
                .ToList());
        }

        /// <summary>
        /// ResetWarehouse leaves e as the only marked warehouse; if e is not a
        /// WarehouseFilterModel, the cast gives null and the first warehouse is marked instead.
        /// </summary>
        private void WarehouseSelected(object sender, FilterButtonModel<WareHouseDto> e)
        {
            e.IsSelected = !e.IsSelected;
            ResetWarehouse(e as WarehouseFilterModel);
        }
        private async Task ResetBrandWithProductLines(List<long> selectIds, List<long> filterProductLineIds)
        {
            // Cancelling the previous source tells an earlier unfinished reload to discard its
            // result at the token check below.
            _brandTokenSource?.Cancel();
            _brandTokenSource = new System.Threading.CancellationTokenSource();
            var brandToken = _brandTokenSource.Token;
            var productLineIds = ProductLinesSource.Where(r => filterProductLineIds?.Any(f => f == r.Data.ProdLineId) == true).Select(r => r.Data.ProdLineId).ToArray();
            var brandDtos = await _productService.QueryBrandsAsync(CompanyId, _brandTokenSource.Token, productLineIds).IgnoreExceptionAsync()
                .ContinueWith(task => task.Result?.Select(r =>
                    {
                        var item = new BrandFilterModel(r.ProdBrandName, r)
                        {
                            IsSelected = selectIds != null && selectIds.Any(id => id == r.ProdBrandId)
                        };
                        item.ButtonSelected += BrandSelected;
                        return item;
                    }).ToArray() ?? new BrandFilterModel[0]);
            // A newer call has replaced and cancelled this token, so its brands win and this
            // result is dropped.
            if (brandToken.IsCancellationRequested)
                return;
            BrandsSource.Clear();
            BrandsSource.AddRange(brandDtos, NotifyCollectionChangedAction.Add);
        }
        /// <summary>
        /// Collects the categories of every marked line, treating a null list as empty, and builds
        /// the buttons on the thread pool. The collection is then replaced. Being async void,
        /// callers continue before the categories are swapped in.
        /// </summary>
        private async void ResetCategories(List<long> selectCategoryIds)
        {
            var categories = await Task.Run(() => ProductLinesSource
                .Where(p => p.IsSelected)
                .SelectMany(p => p.Data.ProductCategories ?? new List<ProductCategoryDto>())
                .Select(p =>
                {
                    var item = new FilterButtonModel<ProductCategoryDto>(p.Name, p)
                    {
                        IsSelected = selectCategoryIds != null && selectCategoryIds.Any(id => id == p.Id),
                    };
                    item.ButtonSelected += CategorySelected;
                    return item;
                })
                .ToArray());
            // ClearCategories also unhooks the old buttons so discarded models stop calling
            // CategorySelected.
            ClearCategories();
            CategoiresSource.AddRange(categories, NotifyCollectionChangedAction.Add);
        }
        private void ClearBrands()
        {
            foreach (var brand in BrandsSource)
            {
                brand.ButtonSelected -= BrandSelected;
            }
            BrandsSource.Clear();
        }
        
        private void ClearCategories()
        {
            foreach (var category in CategoiresSource)
            {
                category.ButtonSelected -= CategorySelected;
            }
            CategoiresSource.Clear();
        }
        
        /// <summary>
        /// Categories and brands are multi-select: each tap only flips that button.
        /// </summary>
        private void CategorySelected(object sender, FilterButtonModel<ProductCategoryDto> e)
        {
            e.IsSelected = !e.IsSelected;
        }
        private void BrandSelected(object sender, FilterButtonModel<ProductBrandRetDto> e)
        {
            e.IsSelected = !e.IsSelected;
        }
    }
}
