/*
 * Base view model for a paged, category-filtered product list used while building a bill. It
 * builds a category tree of preset entries plus product lines with child categories, queries
 * products page by page for the selected category or keyword, and mirrors the shared cart into the
 * visible list. Products holds flat rows: each product's Main row, plus its Detail and Divider
 * rows while the product is in the cart. RealItems holds one model per product, and cart events
 * insert or remove those extra rows. Initialize must run first, and cart events are acted on only
 * after Unfrezee. Subclasses supply the submit action, the stock rule and hooks around the line
 * and product queries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.Bind;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    public abstract partial class ProductListBaseViewModel : ViewModelBase
    {
        /// <summary>
        /// Rows fetched per page. It is also the page size passed to the promotion id paging, so
        /// one promotion page asks for at most 10 ids.
        /// </summary>
        private const int PageSize = 10;

        /// <summary>
        /// Top-level entries, preset ones first and then product lines; line entries carry their
        /// child categories in LazyChildren.
        /// </summary>
        private readonly ObservableRangeCollection<ProductCategoryItemViewModel> _categories =
            new ObservableRangeCollection<ProductCategoryItemViewModel>();

        /// <summary>
        /// Detail rows of products whose detail page was opened from this list. Unfrezee drains the
        /// queue and links each product to its current cart item.
        /// </summary>
        private readonly Queue<ProductItem> _toBeUpdateItems = new Queue<ProductItem>();
        /// <summary>
        /// Starts true, so cart change events are dropped even after initialization subscribes to
        /// them, until Unfrezee is called.
        /// </summary>
        private bool _frezzed = true;
        private bool _hasMore;
        private bool _isModal;
        private string _keyword;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnabled;

        private BillConfig _billConfig;
        private ProductCategoryItemViewModel _selectedCategory;

        private bool _showCategoryList = true;

        private decimal _totalPrice;
        private int _count;
        /// <summary>
        /// Set only by OnInited; until then CalculateAll and the replay in Unfrezee do nothing.
        /// </summary>
        private bool _inited;

        /// <summary>
        /// One-slot gate used only for first-page loads on iOS. A new first page waits until the
        /// previous first page's reset has been applied and a short delay has passed.
        /// </summary>
        private SemaphoreSlim _dataUpdateLimit = new SemaphoreSlim(1, 1);
        private bool _isPickOnly;

        private ISedoOrderService _sedoOrderService;

        protected readonly IProductService ProductService;

        protected readonly ICacheService CacheService;

        private CancellationTokenSource _draftTokenSource;

        /// <summary>
        /// Resolves the services and builds the preset categories. InitBefore is virtual, so an
        /// override runs before the subclass constructor body.
        /// </summary>
        protected ProductListBaseViewModel()
        {
            ProductService = InitProductService();
            _sedoOrderService = this.GetService<ISedoOrderService>();
            CacheService = DependencyService.Resolve<ICacheService>();
            InitBefore();
        }

        protected BillDraftService DraftService => BillDraftService.Current;

        public bool IsTextChangeSearchEnabled { get; set; } = true;

        protected int PageNumber { get; private set; } = 1;

        /// <summary>
        /// Keyword the current results were searched with. SearchCommand compares against it, so an
        /// unchanged keyword starts no new search.
        /// </summary>
        protected string SubmittedKeyword { get; set; } = "";
        public ObservableRangeCollection<ProductCategoryItemViewModel> Categories => _categories;

        /// <summary>
        /// Flat rows bound to the list, holding Main, Detail and Divider rows in display order.
        /// </summary>
        public ObservableRangeCollection<ProductItem> Products { get; } = new ObservableRangeCollection<ProductItem>();
        /// <summary>
        /// One model per loaded product, in load order. Cart handlers look products up here by id
        /// and bind type, so products on pages not yet loaded are never found.
        /// </summary>
        public List<BaseProductItemModel> RealItems { get; } = new List<BaseProductItemModel>();

        private bool IsRefreshing { get; set; }

        public virtual OrderTypeEnum OrderType { get; protected set; }

        public bool IsSalesReturn => BillConfig?.IsSalesReturn ?? false;

        public bool IsVirtualBill => OrderType == OrderTypeEnum.归属店补货;

        /// <summary>
        /// Setting a config copies its ids and order type into this view model's own properties.
        /// Setting null keeps the previously copied values.
        /// </summary>
        public BillConfig BillConfig
        {
            get => _billConfig;
            set
            {
                _billConfig = value;
                if (value == null)
                {
                    return;
                }

                CustomerId = value.CustomerId;
                BranchId = value.BranchId;
                DistributorId = value.DistributorId;
                CompanyId = value.CompanyId;
                OrderType = value.OrderType;
            }
        }

        /// <summary>
        /// Product ids that the cart's standard constraints allow for this item type. If
        /// constraints exist but none match, the list holds only 0, so the Ids filter is never an
        /// empty list.
        /// </summary>
        private List<long> ConstraintsIds { get; set; }

        private bool LoadMoreEnabled
        {
            get => _loadMoreEnabled;
            set => this.SetProperty(ref _loadMoreEnabled, value);
        }

        public bool IsLocal { get; set; }

        public string BillTypeCode => BillConfig?.BillType;

        /// <summary>
        /// A missing config counts as create mode.
        /// </summary>
        public bool IsCreateMode => BillConfig == null || BillConfig.IsCreateMode;

        public long? BillId => BillConfig?.BillId;

        public long CustomerId { get; set; }

        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        protected List<long> RecentlyPurchased { get; set; }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set => this.SetProperty(ref _loadMoreStatus, value);
        }

        protected CartService Cart => CartService.Current;

        public bool ShowCategoryList
        {
            get => _showCategoryList;
            set => this.SetProperty(ref _showCategoryList, value);
        }

        public bool HasMore
        {
            get => _hasMore;
            set => this.SetProperty(ref _hasMore, value);
        }

        public bool IsModal
        {
            get => _isModal;
            set
            {
                _isModal = value;
                RaisePropertyChanged(nameof(IsModal), nameof(ShowAddGiftButton));
            }
        }

        public bool IsPickOnly
        {
            get => _isPickOnly;
            set => this.SetProperty(ref _isPickOnly, value);
        }

        /// <summary>
        /// Stores only a real change. While IsTextChangeSearchEnabled is true, each change runs
        /// SearchCommand, which resets paging and searches globally.
        /// </summary>
        public string Keyword
        {
            get => _keyword;
            set
            {
                if (string.Equals(_keyword, value))
                {
                    return;
                }

                this.SetProperty(ref _keyword, value);
                if (IsTextChangeSearchEnabled)
                {
                    SearchCommand?.Execute(null);
                }
            }
        }

        public int Count
        {
            get => _count;
            set => this.SetProperty(ref _count, value);
        }

        public decimal TotalPrice
        {
            get => _totalPrice;
            set => this.SetProperty(ref _totalPrice, value);
        }

        public bool ShowAddGiftButton => !IsModal && ItemType == OrderItemType.礼品;

        /// <summary>
        /// Tracks the current selection and keeps the IsSelected flags of the old and new entries
        /// and of their parents consistent.
        /// </summary>
        private ProductCategoryItemViewModel SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (ReferenceEquals(_selectedCategory, value))
                {
                    // 过滤重复选择
                    return;
                }

                // Picking anything other than All clears the keyword. Through the Keyword setter,
                // this can itself start a search.
                if (!value.IsCategoryAll)
                {
                    Keyword = "";
                }

                if (!value.IsSelected)
                {
                    value.IsSelected = true;
                }

                // A line with children is replaced by its first child only when none of its
                // children is selected yet. If a child is already selected, the line itself stays
                // the value.
                if (value.LazyChildren is { Count: > 0 })
                {
                    if (!value.LazyChildren.Any(c => c.IsSelected))
                    {
                        value.LazyChildren[0].IsSelected = true;
                        value = value.LazyChildren[0];
                    }
                }

                if (_selectedCategory != null)
                {
                    // Moving from a line to one of its own children only swaps the reference and
                    // leaves the line's flag set.
                    if (value.Parent != null && ReferenceEquals(_selectedCategory, value.Parent))
                    {
                        _selectedCategory = value;
                        return;
                    }

                    _selectedCategory.IsSelected = false;
                    // The old parent is deselected only when the new selection has a different
                    // parent. For example, moving between two children of the same line keeps that
                    // line marked.
                    if (_selectedCategory.Parent != null && !ReferenceEquals(value.Parent, _selectedCategory.Parent))
                    {
                        _selectedCategory.Parent.IsSelected = false;
                    }
                }

                _selectedCategory = value;
            }
        }

        /// <summary>
        /// Each command getter builds a new command instance on every read.
        /// </summary>
        public ICommand ChangeCategoryVisibilityCommand => new Command(() => { ShowCategoryList = !ShowCategoryList; }
        );

        public ICommand ConfirmCommand => new AsyncCommand(async () => { OnSubmit(); }
        );

        /// <summary>
        /// Loads the next page for infinite scrolling. It skips while busy, before a first page has
        /// enabled loading, or after a page came back empty (END); otherwise it advances PageNumber
        /// and searches within the current category.
        /// </summary>
        public ICommand LoadCommand => new Command(_ =>
        {
            if (IsBusy)
            {
                return;
            }

            if (LoadMoreEnabled is false)
            {
                return;
            }

            if (Equals(LoadMoreStatus, LoadMoreStatus.END))
            {
                return;
            }

            LoadMoreStatus = LoadMoreStatus.LOADING;
            PageNumber++;
            SearchProductAsync(searchGlobal: false, PageNumber);
        }
        );

        /// <summary>
        /// Retries the current page after a failure without changing PageNumber.
        /// </summary>
        public ICommand ReloadCommand => new Command(() =>
        {
            LoadMoreStatus = LoadMoreStatus.RELOADING;
            SearchProductAsync(searchGlobal: false, PageNumber);
        }
        );

        /// <summary>
        /// Skips when the keyword equals the one already searched. Otherwise it records the keyword
        /// and reloads page 1 globally, which moves the selection to the All category.
        /// </summary>
        public ICommand SearchCommand => new Command(() =>
        {
            if (string.Equals(SubmittedKeyword, Keyword))
            {
                return;
            }

            SubmittedKeyword = Keyword;
            Reload(true);
        }
        );

        /// <summary>
        /// Opens the scanner page. On a result it pops back to the list on the main thread, cancels
        /// any running search, clears the list and searches globally for the scanned text.
        /// </summary>
        public ICommand ScanCommand => new AsyncCommand(async () =>
        {
            var scanPage = new ProductScanPage();
            scanPage.OnScanResult += async result =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await NavigationHelper.PopPageAsync();
                    await Task.Delay(500);
                    // The running search is cancelled only if it was not already, and is then
                    // replaced by a fresh source. The new search takes its token from that source.
                    if (SearchCancellationToken?.IsCancellationRequested != true)
                    {
                        SearchCancellationToken?.Cancel();
                        SearchCancellationToken = null;
                    }

                    SearchCancellationToken = new CancellationTokenSource();
                    ClearProducts();
                    PageNumber = 1;
                    // The scanned text becomes the keyword. When text-change search is enabled,
                    // the setter can also run SearchCommand through Keyword.
                    Keyword = result.Text;
                    SearchProductAsync(searchGlobal: true, 1);
                });
            };
            await NavigationHelper.PushPageAsync(scanPage, true, false, null, true);
        }
        );

        public ICommand ShowProductListCommand => new AsyncCommand(OpenCartPage);

        /// <summary>
        /// Builds ConstraintsIds on a worker thread from the cart's standard constraints whose
        /// key's second part equals the current item type. When the cart has no constraints
        /// dictionary, ConstraintsIds stays null and is passed to queries as null.
        /// </summary>
        private Task AssertConstraintIds()
        {
            if (Cart.ProductStandardConstraints == null)
            {
                return Task.CompletedTask;
            }

            return Task.Run(() =>
            {
                ConstraintsIds = Cart.ProductStandardConstraints?
                    .Where(contraint => contraint.Key.Item2 == ItemType)
                    .Select(constraint => constraint.Value.ProductId)
                    .ToList();
                // For example, if constraints exist only for another item type, the filter yields
                // nothing and the list becomes [0].
                if (!ConstraintsIds.Any())
                {
                    ConstraintsIds = new List<long> { 0 };
                }
            });
        }

        /// <summary>
        /// Sums TotalPrice over cart items of this list's item type inside the cart's lock. It runs
        /// synchronously.
        /// </summary>
        protected virtual void CalculateTotalPriceAsync()
        {
            TotalPrice = Cart.RunInLock(cart => cart.Items
                .Sum(item => item.ItemType == ItemType ? item.TotalPrice : 0M)
            );
        }

        /// <summary>
        /// Order matters here. Constraints and recent purchases are loaded before the first query
        /// that uses them, and product lines are appended after the preset categories before the
        /// first search runs.
        /// </summary>
        public override async Task Initialize()
        {
            // Writing the field bypasses the Keyword setter, so no SearchCommand runs before the
            // data below is ready; the barcode becomes both the shown and the submitted keyword.
            _keyword = BillConfig?.BarCode;
            RaisePropertyChanged(nameof(Keyword));
            SubmittedKeyword = Keyword;
            _sedoOrderService.ClearCache();
            // Parameter and promotion fetches are started without being awaited.
            SystemParamHelper.Instance.FetchParamAsync();
            FetchPromotionActivitiesAsync();
            await AssertConstraintIds();
            await GetRecentlyPurchasedProductsAsync();
            await LoadBrandAsync();

            // First page, searched globally, which selects the All category.
            Reload(true);

            // Only now are cart events subscribed and the counts computed.
            OnInited();
        }

        protected virtual IProductService InitProductService() => this.GetService<IProductService>();

        public void Frezee() => _frezzed = true;

        /// <summary>
        /// Resumes reacting to cart events and replays the queued detail rows once initialization
        /// is done.
        /// </summary>
        public void Unfrezee()
        {
            _frezzed = false;

            // Before initialization the queue is kept for a later call.
            if (_inited is false)
            {
                return;
            }

            if (_toBeUpdateItems.Count <= 0)
            {
                return;
            }

            var changed = false;
            var needCalculate = false;
            // If a queued row is already in Products, it only needs a refresh. Otherwise its
            // product is treated as newly added, which inserts its Detail and Divider rows after
            // the Main row.
            while (_toBeUpdateItems.TryDequeue(out var item))
            {
                var index = Products.IndexOf(item);
                if (index >= 0)
                {
                    changed = true;
                }

                var newCartItem = Cart.Find(
                    item.Product.Id,
                    item.Product.OrderItemType,
                    item.Product.BindType,
                    item.Product.FullGiftId);
                // No cart item means the product is not in the cart, so there is nothing to link.
                if (newCartItem == null)
                {
                    continue;
                }

                item.Product.CartItem = newCartItem;
                if (index >= 0)
                {
                    continue;
                }

                needCalculate = true;
                OnProductAdded(item.Product.Id, item.Product.BindType);
            }

            if (changed)
            {
                // Sends one change notification for the whole batch instead of one per row.
                Products.NotifyCollectionChangedOnly();
            }

            CalculateTotalPriceAsync();

            if (needCalculate)
            {
                CalculateAll();
            }
        }

        /// <summary>
        /// Shows a popup with the cart's products of this item type.
        /// </summary>
        private async Task OpenCartPage()
        {
            await NavigationHelper.PushPopupAsync(new SelectedProductsList(ItemType, IsPickOnly, null));
        }

        private async Task GetRecentlyPurchasedProductsAsync()
        {
            // Failures are swallowed and leave RecentlyPurchased null. The Recently category then
            // counts zero and its query is skipped.
            var recentlyProducts = await GetRecentlyPurchaseAsync().IgnoreExceptionAsync();
            RecentlyPurchased = recentlyProducts?
                .Select(t => t.Id)
                .ToList();
        }

        protected virtual async Task<List<ProductDto>> GetRecentlyPurchaseAsync()
        {
            return await ProductService.GetRecentlyPurchaseAsync(CustomerId);
        }

        /// <summary>
        /// Creates one selectable entry per preset category, all with line id -100. Selecting any
        /// entry calls HandleCategorySelected.
        /// </summary>
        protected virtual void InitBefore()
        {
            foreach (var p in GetPresetCategory())
            {
                var category = new ProductCategoryItemViewModel
                {
                    LineId = -100,
                    Name = p.Name,
                    Code = p.Code
                };
                category.OnSelected += HandleCategorySelected;
                Categories.Add(category);
            }
        }

        protected virtual ProductCategoryDto[] GetPresetCategory() => Preset;

        /// <summary>
        /// The list picks a sale order's lines (its draft is the sale order's).
        /// </summary>
        protected virtual bool IsSaleOrderList => OrderType == OrderTypeEnum.SaleOrder;

        /// <summary>
        /// Keeps the draft of a new pick-up bill or sale order in step with the cart after each
        /// change; pick-only lists, bills being edited and other bill kinds keep no draft.
        /// </summary>
        private void UpdateCartIntoDraft()
        {
            if (IsPickOnly || !IsCreateMode || BillConfig == null)
            {
                return;
            }

            if (IsSaleOrderList)
            {
                _ = DraftService.UpdateSaleOrderDraftAsync(Cart.Items, CustomerId, DistributorId, BillConfig.BusinessLine, true);
            }
            // The bill forms' lists (创建消费品提单, 快速下单) have the sale order's value.
            else if (OrderType is OrderTypeEnum.SedoOrder or OrderTypeEnum.SaleOrder)
            {
                _ = DraftService.UpdateSedoOrderDraftAsync(Cart.Items, CustomerId, DistributorId, CompanyId, OrderType,
                    BillConfig.BusinessLine, BillConfig.SaleType, BillConfig.BillType, true);
            }
        }

        /// <summary>
        /// Events raised off the main thread are sent to it again, because the handlers change
        /// bound collections.
        /// </summary>
        private async void CartOnItemsChanged(object sender, CartItemChangedEventArgs e)
        {
            if (!MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() => { CartOnItemsChanged(sender, e); });
                return;
            }

            // While frozen, events are dropped, not queued; Unfrezee replays only products visited
            // through the detail page.
            if (_frezzed)
            {
                return;
            }

            // Events for another item type are ignored.
            if (e.ItemType != ItemType)
            {
                return;
            }

            // Any failure in the handlers below is discarded, and later events are still handled.
            try
            {
                switch (e.ChangeType)
                {
                    case CartItemChangeType.Added:
                        OnProductAdded(e.ProductId, e.BindType);
                        break;
                    case CartItemChangeType.Removed:
                        OnProductRemoved(e.ProductId, e.BindType);
                        break;
                    case CartItemChangeType.Reset:
                    case CartItemChangeType.Initialized:
                        OnProductReset();
                        break;
                }

                // Modified changes skip the count recalculation but still update the total price
                // and the draft.
                if (e.ChangeType is not CartItemChangeType.Modified)
                {
                    CalculateAll();
                }

                CalculateTotalPriceAsync();

                UpdateCartIntoDraft();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Marks the loaded product selected and, outside pick-only mode, shows its Detail and
        /// Divider rows. Products not on a loaded page are ignored.
        /// </summary>
        private void OnProductAdded(long productId, SedoProductBindType bindType)
        {
            var realItem = RealItems.Find(item => item.Id == productId && item.BindType == bindType);
            if (realItem == null)
            {
                return;
            }

            if (realItem.IsSelected is false)
            {
                realItem.IsSelected = true;
            }

            if (IsPickOnly)
            {
                return;
            }

            // Detail and Divider go right after the Main row. Android is sent a Reset notification
            // instead of an insert.
            var index = Products.IndexOf(realItem.Main);
            // For example, a Main row at index 4 puts Detail at 5 and Divider at 6.
            Products.InsertRange(index + 1, new[] { realItem.Detail, realItem.Divider },
                Device.RuntimePlatform == Device.Android ? NotifyCollectionChangedAction.Reset : default
            );
        }

        /// <summary>
        /// Deselects the product and, outside pick-only mode, removes its two extra rows.
        /// </summary>
        private void OnProductRemoved(long productId, SedoProductBindType bindType)
        {
            var realItem = RealItems.Find(item => item.Id == productId && item.BindType == bindType);
            if (realItem == null)
            {
                return;
            }

            // The index of Detail is read first. Removing at that index twice drops Detail and
            // then the Divider that moved into its place.
            var index = Products.IndexOf(realItem.Detail);

            realItem.IsSelected = false;
            if (IsPickOnly)
            {
                return;
            }

            Products.RemoveAt(index);
            Products.RemoveAt(index);
        }

        /// <summary>
        /// Rebuilds the list with only Main rows and clears each shown product's selection, as
        /// after the cart is reset or initialized.
        /// </summary>
        private void OnProductReset()
        {
            Products.Clear();
            Products.AddRange(RealItems
                .Select(r => r.Main)
                .ToArray(), NotifyCollectionChangedAction.Add
            );
            foreach (var item in Products)
            {
                item.Product.IsSelected = false;
            }
        }

        /// <summary>
        /// Refreshes the cart count and the per-category counts; does nothing before
        /// initialization.
        /// </summary>
        internal async void CalculateAll()
        {
            if (!_inited)
            {
                return;
            }

            CalculateCount();
            CalculateCategoryCount();
        }

        private async void CalculateCount()
        {
            Count = Cart.CountWith(ItemType);
        }

        /// <summary>
        /// Appends one entry per product line, each with its categories as children linked back
        /// through Parent. A null result or any failure leaves only the preset entries.
        /// </summary>
        private async Task LoadBrandAsync()
        {
            try
            {
                var condition = GenerateProductLineQueryCondition();
                await BeforeQueryProductLineAsync(condition);
                var lines = await ProductService.GetProductExtLinesAsync(condition);
                if (lines == null)
                {
                    return;
                }

                var categories = new List<ProductCategoryItemViewModel>();
                foreach (var line in lines)
                {
                    var lineViewModel = new ProductCategoryItemViewModel
                    {
                        LineId = line.ExtProdLineId,
                        Name = line.ExtProdLineName
                    };
                    lineViewModel.OnSelected += HandleCategorySelected;
                    foreach (var categoryDto in line.ProductCategories)
                    {
                        // Each child copies its line's id, which the per-category count uses
                        // together with CategoryId.
                        var categoryItemViewModel = new ProductCategoryItemViewModel
                        {
                            Code = categoryDto.Code,
                            LineId = line.ExtProdLineId,
                            CategoryId = categoryDto.Id,
                            Name = categoryDto.Name
                        };
                        categoryItemViewModel.Parent = lineViewModel;
                        categoryItemViewModel.OnSelected += HandleCategorySelected;
                        lineViewModel.AddChild(categoryItemViewModel);
                    }

                    categories.Add(lineViewModel);
                }

                Categories.AddRange(categories, NotifyCollectionChangedAction.Add);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hook where subclasses can change the line query before it is sent.
        /// </summary>
        protected virtual Task BeforeQueryProductLineAsync(ProductLineQueryCondition condition) =>
            Task.CompletedTask;

        /// <summary>
        /// Lines are limited to the company, the channel and the constrained product ids.
        /// </summary>
        protected virtual ProductLineQueryCondition GenerateProductLineQueryCondition() =>
            new ProductLineQueryCondition
            {
                CompanyId = CompanyId,
                ChannelTypeId = BillConfig?.ChannelTypeId,
                ProdIds = ConstraintsIds
            };

        /// <summary>
        ///     计算各个类目选中产品的个数
        /// </summary>
        public async void CalculateCategoryCount()
        {
            // Gives each top-level entry the number of cart items of this item type that fall
            // under it. With an empty cart, every entry and child is set to zero without any
            // query.
            foreach (var category in Categories)
            {
                if (Cart.Count <= 0)
                {
                    category.SelectedProductCount = 0;
                    foreach (var child in category.LazyChildren)
                    {
                        child.SelectedProductCount = 0;
                    }

                    continue;
                }

                switch (category.CategoryCode)
                {
                    case CategoryCode.Favorite:
                        // The Favorite count asks the service which of the cart's product ids are
                        // favorites for the current user, then counts the ids flagged true.
                        category.SelectedProductCount = await Task.Run(async () =>
                        {
                            var itemsInCart = Cart.GetAll(ItemType).Select(item => item.ProductId).ToList();
                            var favoritesInCart = await ProductService.GetFavoriteAsync(CurrentUserId, itemsInCart);
                            var favorites = favoritesInCart.Where(f => f.Value).Select(f => f.Key).ToArray();
                            return itemsInCart.Intersect(favorites).Count();
                        }
                        ).IgnoreExceptionAsync();
                        break;
                    case CategoryCode.Recently:
                        // Counts cart items of this type, with a bind type accepted by IsIn, whose
                        // product is in the recent-purchase list.
                        category.SelectedProductCount = Cart.RunInLock(cart =>
                            cart.Items.Count(t => t.BindType.IsIn() &&
                                                  t.ItemType == ItemType &&
                                                  RecentlyPurchased != null &&
                                                  RecentlyPurchased.Contains(t.ProductId))
                        );
                        break;
                    case CategoryCode.Promotion:
                        // Promotion counts items that have a full-gift or special-price entry for
                        // this company, distributor and customer.
                        category.SelectedProductCount = Cart.RunInLock(cart =>
                            cart.Items.Count(t => t.BindType.IsIn() && t.ItemType == ItemType &&
                                                  (ProductFullGiftHelper.Instance.IsGift(CompanyId, DistributorId,
                                                          CustomerId, t.ProductId) ||
                                                   ProductFullGiftHelper.Instance.IsSpecialPrice(CompanyId, DistributorId,
                                                          CustomerId, t.ProductId)))
                        );
                        break;
                    default:
                    {
                        foreach (var child in category.LazyChildren)
                        {
                            try
                            {
                                child.SelectedProductCount = Cart.RunInLock(cart =>
                                {
                                    var items = cart.GetAll(ItemType);
                                    var count = 0;
                                    foreach (var item in items)
                                    {
                                        // 根据类目和生产厂家来进行统计
                                        if (item.CategoryId == child.CategoryId &&
                                            (item.ExtProdLineId == 0 || item.ExtProdLineId == child.LineId))
                                        {
                                            count++;
                                        }
                                    }

                                    return count;
                                });
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        category.SelectedProductCount = category.LazyChildren.Sum(t => t.SelectedProductCount);
                    }
                        break;
                }
            }
        }

        /// <summary>
        /// A selection event changes the selected category and reloads page 1 within it.
        /// </summary>
        private void HandleCategorySelected(object sender, EventArgs args)
        {
            if (sender is not ProductCategoryItemViewModel category)
            {
                return;
            }

            SelectedCategory = category;
            Reload(false);
        }

        /// <summary>
        /// Disposes the loaded product models and unhooks the category and cart handlers, so the
        /// shared cart no longer calls this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ClearProducts();
            foreach (var category in Categories)
            {
                category.OnSelected -= HandleCategorySelected;
            }

            Cart.ItemsChanged -= CartOnItemsChanged;
            base.Dispose(disposing);
        }

        public virtual OrderItemType ItemType { get; set; }

        /// <summary>
        /// Cancels the running search if it is not already cancelled, starts a new cancellation
        /// source, disables load-more and fetches page 1. A search still in flight sees its token
        /// cancelled, and its results are dropped.
        /// </summary>
        protected void Reload(bool searchGlobal = false)
        {
            if (SearchCancellationToken?.IsCancellationRequested is not true)
            {
                SearchCancellationToken?.Cancel(true);
                SearchCancellationToken = null;
            }

            SearchCancellationToken = new CancellationTokenSource();

            LoadMoreEnabled = false;
            PageNumber = 1;
            SearchProductAsync(searchGlobal, PageNumber);
        }

        /// <summary>
        /// Disposes the product behind every row, then empties both lists.
        /// </summary>
        protected void ClearProducts()
        {
            RealItems.Clear();
            foreach (var item in Products)
            {
                item.Product.Dispose();
            }

            Products.Clear();
        }

        /// <summary>
        /// Marks the list initialized and subscribes to cart changes, then computes the totals.
        /// </summary>
        private void OnInited()
        {
            _inited = true;
            Cart.ItemsChanged += CartOnItemsChanged;
            CalculateTotalPriceAsync();
            CalculateAll();
        }

        protected CancellationTokenSource SearchCancellationToken { get; private set; }

        /// <summary>
        /// Runs one page of the search and recalculates the total price when it ends.
        /// </summary>
        private async void SearchProductAsync(bool searchGlobal, int pageNumber, string barCode = null)
        {
            // Page 1 marks the list refreshing and disables load-more until results arrive.
            if (pageNumber == 1)
            {
                IsRefreshing = true;
                LoadMoreEnabled = false;
            }

            // A global search moves the selection to the All category, or to the third entry when
            // no entry has that code.
            if (searchGlobal)
            {
                SelectedCategory = Categories.FirstOrDefault(c => c.CategoryCode == CategoryCode.All)
                                   ?? Categories[2];
            }

            var condition = GenerateQueryCondition(searchGlobal, pageNumber, barCode);
            await SearchProductAsync(condition, pageNumber);
            // 当产品搜索结束后，重新执行一次计算
            CalculateTotalPriceAsync();
            IsRefreshing = false;
        }

        /// <summary>
        /// Base filter: submitted keyword, barcode, channel and constrained ids. Company and
        /// distributor are left null for a virtual bill.
        /// </summary>
        protected virtual ProductQueryCondition GenerateQueryCondition(bool searchGlobal, int pageNumber, string barCode = null)
        {
            var condition = new ProductQueryCondition
            {
                NameOrCode = SubmittedKeyword, BarCode = barCode, ChannelTypeId = BillConfig?.ChannelTypeId,
                CompanyId = IsVirtualBill ? null : CompanyId,
                DistributorId = IsVirtualBill ? null : DistributorId,
                Ids = ConstraintsIds
            };

            // Global searches, or searches with no selection, use the base filter without
            // narrowing by category.
            if (searchGlobal || SelectedCategory == null)
            {
                return condition;
            }

            switch (SelectedCategory.CategoryCode)
            {
                case CategoryCode.All:
                // Promotion ids are filled in later by SearchProductAsync from
                // ProductFullGiftHelper paging.
                case CategoryCode.Promotion:
                    break;
                case CategoryCode.Recently:
                    // Recently replaces the constrained ids with the recent-purchase ids, or with
                    // an empty list when none were loaded.
                    condition.Ids = RecentlyPurchased ?? new List<long>();
                    break;
                case CategoryCode.Favorite:
                    condition.IsFavorite = true;
                    break;
                // A product line filters by its line id; a child category, which has a positive
                // CategoryId, also filters by that category.
                default:
                    condition.ExtProdLineId = SelectedCategory.LineId;
                    if (SelectedCategory.CategoryId > 0)
                    {
                        condition.ProdCategoryIds = new List<long> { SelectedCategory.CategoryId };
                    }

                    break;
            }

            return condition;
        }

        /// <summary>
        /// Runs a query, then replaces the rows for page 1 or appends them for later pages. IsBusy
        /// makes LoadCommand skip while this runs.
        /// </summary>
        protected virtual async Task SearchProductAsync(ProductQueryCondition condition, int pageNumber)
        {
            IsBusy = true;
            try
            {
                // Promotion pages follow ProductFullGiftHelper's id paging. An empty id page ends
                // loading, and on page 1 it also empties the list.
                if (Equals(SelectedCategory.CategoryCode, CategoryCode.Promotion))
                {
                    condition.Ids = await
                        ProductFullGiftHelper.Instance.PageIds(CompanyId, DistributorId, CustomerId, pageNumber, PageSize);
                    if (condition.Ids == null || condition.Ids.Count <= 0)
                    {
                        if (pageNumber == 1)
                        {
                            ClearProducts();
                        }

                        LoadMoreStatus = LoadMoreStatus.END;
                        return;
                    }
                }

                // Recently with no purchases clears the list instead of querying.
                if (!IsQueryValid(SelectedCategory, condition))
                {
                    ClearProducts();
                    return;
                }

                // The token is captured now, so a later Reload that cancels the source stops this
                // search.
                var token = SearchCancellationToken.Token;
                var pn = pageNumber;
                // Fetching and building the models run on a worker thread; the lists are changed
                // only after the await.
                var products = await Task.Run(async () =>
                {
                    condition.FavoriteUser = CurrentUserId;
                    await BeforeSearchAsync(condition, pn, token);
                    var (_, items) = await ProductService.GetProductsAsync(condition, pageNumber, PageSize, token);
                    token.ThrowIfCancellationRequested();
                    var productIds = items.Select(t => t.Id).ToList();
                    // Stock, promotion and bind-rule fetches for the page's ids are started here;
                    // of the calls in this block, only the two hooks are awaited.
                    ProductService.GetProductStockExtAsync(DistributorId, CompanyId, BranchId, productIds);
                    _sedoOrderService.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest
                    {
                        ProductIds = productIds, CustomerId = CustomerId, BillId = BillId.GetValueOrDefault(),
                        DistributorId = DistributorId
                    }).IgnoreExceptionAsync();
                    _sedoOrderService.GetAndCacheBindRuleAsync(new ProductBindRuleRequestDto(
                            new List<long> { DistributorId },
                            new List<long> { BranchId },
                            productIds)
                        , token);
                    await AfterSearchAsync(productIds, token);
                    token.ThrowIfCancellationRequested();
                    var models = new List<ProductItem>();
                    for (var i = 0; i < items.Count; i++)
                    {
                        var t = items[i];

                        var model = ConvertProductModel(t);
                        model.IsFavorite = t.IsFavorite;
                        model.GotoDetailDelegate = ToDetailPage;
                        model.IsRequiredValidStock = IsRequiredValidStock;
                        models.Add(model.Main);
                        // Pick-only lists show only Main rows.
                        if (IsPickOnly)
                        {
                            continue;
                        }

                        // Products already in the cart get their Detail and Divider rows right
                        // away.
                        if (Cart.Exists(t.Id, ItemType))
                        {
                            models.Add(model.Detail);
                            models.Add(model.Divider);
                        }
                    }

                    // On iOS, a first page waits for the gate that the previous first page
                    // releases after it is applied.
                    if (pageNumber == 1 && Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                    {
                        await _dataUpdateLimit.WaitAsync(token);
                    }

                    // Cancelled results free their Main products before throwing, because they
                    // never reach RealItems and ClearProducts would not dispose them. A gate taken
                    // above is opened again, as the applied reset below would have done.
                    if (token.IsCancellationRequested)
                    {
                        foreach (var i in models.Where(i => i.TemplateItemType == LanvoBex.Mobile.Core.ViewModels.Common.ItemType.Main).ToList())
                        {
                            i.Product.Dispose();
                        }

                        if (pageNumber == 1 && Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                        {
                            _dataUpdateLimit.Release();
                        }

                        token.ThrowIfCancellationRequested();
                    }

                    return (models);
                }, token);
                // Page 1 replaces the rows; later pages append to them.
                if (pageNumber == 1)
                {
                    ClearProducts();
                }

                var enumerable = products.Where(i => i.TemplateItemType == LanvoBex.Mobile.Core.ViewModels.Common.ItemType.Main)
                    .Select(i => i.Product);
                var realProducts = enumerable.ToList();
                RealItems.AddRange(realProducts);
                Products.AddRange(products,
                    pageNumber == 1 ? NotifyCollectionChangedAction.Reset : default);
                // A promotion page that had ids stays IDLE; for any other page, no products means
                // END, otherwise IDLE.
                LoadMoreStatus = SelectedCategory.CategoryCode is CategoryCode.Promotion && condition.Ids.Count > 0
                    ? LoadMoreStatus.IDLE
                    : !realProducts.Any()
                        ? LoadMoreStatus = LoadMoreStatus.END
                        : LoadMoreStatus.IDLE;
                LoadMoreEnabled = Products.Any();
                if (pageNumber == 1 && Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                {
                    // The gate is released on the main thread 100 ms after the reset has been
                    // posted.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(100);
                        _dataUpdateLimit.Release();
                    });
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                // Cancellation is ignored. Other failures on page 1 show a toast, while later
                // pages get FAIL, which ReloadCommand can retry.
                if (PageNumber == 1)
                {
                    DialogService.Toast($"查询产品失败：{GetMessageForHttpException(e)}", ToastPosition.Bottom);
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.FAIL;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Starts caching promotions without waiting for them. Full-gift rules are requested only
        /// for the two listed order types.
        /// </summary>
        private void FetchPromotionActivitiesAsync()
        {
            _sedoOrderService.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest
            {
                CustomerId = CustomerId, BillId = BillId.GetValueOrDefault(), DistributorId = DistributorId
            }).IgnoreExceptionAsync();
            // 获取购买赠送活动
            if (OrderType.IsIncludeIn(OrderTypeEnum.国控店铺, OrderTypeEnum.预订单))
            {
                ProductFullGiftHelper.Instance.RequestFullGiftAsync(new PurchaseGiftRequestDto
                {
                    CompanyId = CompanyId, CustomerId = CustomerId, DistributorId = DistributorId
                });
            }
        }

        /// <summary>
        /// Only Recently can be invalid, because it needs a non-empty recent-purchase list.
        /// </summary>
        private bool IsQueryValid(ProductCategoryItemViewModel category, ProductQueryCondition condition) =>
            (category.CategoryCode != CategoryCode.Recently) ||
            (RecentlyPurchased != null && RecentlyPurchased.Any());

        /// <summary>
        /// Hooks called on the worker thread before the product query and after the related fetches
        /// start, with the search's token.
        /// </summary>
        protected virtual Task BeforeSearchAsync(ProductQueryCondition condition, int pageNumber,
            CancellationToken cancellationToken) => Task.CompletedTask;

        protected virtual Task AfterSearchAsync(List<long> productIds, CancellationToken cancellationToken) =>
            Task.CompletedTask;

        /// <summary>
        /// Default model for each product row; subclasses can supply their own model type.
        /// </summary>
        protected virtual BaseProductItemModel ConvertProductModel(ProductDto productDto) =>
            new ProductItemViewModel(this, productDto);

        /// <summary>
        /// Starts SubmitAsync without waiting for it.
        /// </summary>
        private void OnSubmit()
        {
            SubmitAsync();
        }

        /// <summary>
        /// Copied to every product model built in SearchProductAsync.
        /// </summary>
        public abstract bool IsRequiredValidStock { get; }
        protected abstract Task SubmitAsync();

        /// <summary>
        /// After the detail page push completes, the product's Detail row is queued so Unfrezee can
        /// link it to any cart item made there.
        /// </summary>
        private async Task ToDetailPage(long id, BaseProductItemModel model)
        {
            if (IsPickOnly)
            {
                return;
            }
            await GotoProductDetailPageAsync(id, model);
            _toBeUpdateItems.Enqueue(model.Detail);
        }

        protected virtual Task GotoProductDetailPageAsync(long id, BaseProductItemModel model)
        {
            EventTrack.New("Open-ProductDetailPage")
                .WithUserInfo()
                .WithDeviceInfo()
                .Property("Source", "产品列表")
                .Property("ProductId", id)
                .Property("ProductName", model.Name)
                .Track();
            // The detail page's argument carries this list's ids and bill context. IsFromBill is
            // true only for a non-zero bill id, and the business line defaults to 分销.
            return NavigationHelper.PushPageAsync(new ProductDetailPage<ProductDetailViewModel>(id, model, viewModel =>
                {
                    viewModel.Argument = new ProductArgument
                    {
                        CompanyId = CompanyId,
                        DistributorId = DistributorId,
                        BranchId = BranchId,
                        CustomerId = CustomerId,
                        ProductId = id,
                        BillType = BillConfig?.BillType,
                        BusinessLine = BillConfig?.BusinessLine ?? BusinessLineEnum.分销,
                        IsFromBill = BillId != null && BillId != 0,
                        BillId = BillId,
                        OrderType = model.OrderType,
                        OrderItemType = model.OrderItemType,
                        ChannelTypeId = BillConfig?.ChannelTypeId
                    };
                    viewModel.Module = OrderType.ToString();
                }
            ), true, false, null, false);
        }

        /// <summary>
        /// Preset entries created by InitBefore, in this order, before the product lines. Their
        /// codes come from each CategoryCode's description.
        /// </summary>
        private static readonly ProductCategoryDto[] Preset = new ProductCategoryDto[]
        {
            new ProductCategoryDto
            {
                Code = CategoryCode.Promotion.GetDescription(), Name = "促销专区"
            },
            new ProductCategoryDto
            {
                Code = CategoryCode.Favorite.GetDescription(), Name = "收藏夹"
            },
            new ProductCategoryDto
            {
                Code = CategoryCode.Recently.GetDescription(), Name = "最近订购"
            },
            new ProductCategoryDto
            {
                Code = CategoryCode.All.GetDescription(), Name = "全部"
            }
        };}
}
