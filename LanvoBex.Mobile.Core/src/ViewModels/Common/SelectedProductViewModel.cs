/*
 * Lists the cart's selected products for one order item type in a popup, and lets the user remove
 * single products or clear them all. Initialize reads the cart entries for ItemType and wraps each
 * in a SelectedProductItemModel. Each item then fetches its product details in the background and
 * refreshes its display fields. Remove and clean change both the visible list and the cart, then
 * call ProductRemovedAction so the owner can refresh. ItemType must be set before Initialize,
 * because it chooses which cart entries are loaded and which are reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class SelectedProductViewModel:ViewModelBase
    {
        
        private bool _isPickOnly;
        private OrderItemType _itemType;
        /// <summary>
        /// Set by the owner. It runs after a single removal and after a full clear, and may be
        /// null.
        /// </summary>
        internal Action ProductRemovedAction { get; set; }
        /// <summary>
        /// The setter also raises CalculateType, because CalculateType is derived from this value.
        /// </summary>
        internal OrderItemType ItemType
        {
            get => _itemType;
            set
            {
                SetProperty(ref _itemType, value);
                RaisePropertyChanged(nameof(CalculateType));
            }
        }
        public ObservableRangeCollection<SelectedProductItemModel> ProductList { get; set; } =
            new ObservableRangeCollection<SelectedProductItemModel>();
        /// <summary>
        /// Recomputed on every read from each item's cart line. For example, lines of 10.5 and 4
        /// give 14.5, and an empty list gives 0.
        /// </summary>
        public decimal TotalPrice=> ProductList.Sum(t => t.CartItem.TotalPrice);
        public decimal TotalWeight => ProductList.Sum(t => t.CartItem.TotalTon);

        public bool IsPickOnly
        {
            get => _isPickOnly;
            set => SetProperty(ref _isPickOnly, value);
        }

        /// <summary>
        /// Distribution items are calculated by weight. Every other item type is calculated by
        /// price.
        /// </summary>
        public string CalculateType => ItemType == OrderItemType.Distribution?"weight":"price";
        public override ICommand BackCommand
        {
            get
            {
                return new Command(async () =>await NavigationHelper.PopPopupAsync());
            }
        }
        public ICommand RemoveItemCommand
        {
            get
            {
                // The tapped item is removed from the list and from the cart. The cart entry is
                // matched by its product id, item type and bind type.
                return new Command<SelectedProductItemModel>(item =>
                {
                    ProductList.Remove(item);
                    CartService.Current.Remove(item.CartItem.ProductId, item.CartItem.ItemType, item.CartItem.BindType);
                    ProductRemovedAction?.Invoke();
                });
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                return new AsyncCommand(() => NavigationHelper.PopPopupAsync());
            }
        }
        public ICommand CleanCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Only the cart entries of the current ItemType are reset, and then the list
                    // is emptied to match.
                    CartService.Current.Reset(ItemType);
                    ProductList.Clear();
                    ProductRemovedAction?.Invoke();
                });
            }
        }
        public override async System.Threading.Tasks.Task Initialize()
        {
            // Clearing first stops a repeated Initialize from adding the cart lines twice.
            ProductList.Clear();
            SelectedProductItemModel[] models = CartService.Current
                .GetAll(ItemType, SedoProductBindType.All)
                .Select(item => new SelectedProductItemModel(item))
                .ToArray();
            // The whole array is added in one range, which raises a single Add notification.
            ProductList.AddRange(models, NotifyCollectionChangedAction.Add);
            // The totals are computed properties, so they are raised once the list is filled.
            RaisePropertyChanged(nameof(TotalPrice));
            RaisePropertyChanged(nameof(TotalWeight));
            await System.Threading.Tasks.Task.CompletedTask;
        }
    }
    /// <summary>
    /// Wraps one cart line. It shows the values stored in the cart until the product lookup
    /// replaces them.
    /// </summary>
    public class SelectedProductItemModel:ViewModelBase
    {
        private readonly IProductService _productService;
        internal SelectedProductItemModel(CartItem cartItem)
        {
            _productService= GetService<IProductService>();
            CartItem = cartItem;
            // Init is async void, so the constructor returns before the product is loaded. The
            // display properties are raised again once the lookup finishes.
            Init();
        }

        private async void Init()
        {
           // Looks up this single product id with the arguments 1, 1 and takes the first product
           // from Item2. The result is null when the task result or Item2 is null, or when the
           // list is empty.
           var product=await _productService.GetProductsAsync(new Data.Request.Product.ProductQueryCondition() {Ids=new List<long>(){CartItem.ProductId} }, 1, 1).ContinueWith(task=> task.Result?.Item2?.FirstOrDefault());
           Product = product;
           RaisePropertyChanged(nameof(ProductName));
           RaisePropertyChanged(nameof(BarCode));
           RaisePropertyChanged(nameof(PhotoPath));
           RaisePropertyChanged(nameof(IsFavorite));
        }
        public CartItem CartItem { get; }
        private Data.Models.Product.ProductDto Product { get; set; }
        public List<CartItemUnit> Units => CartItem.Units;

        /// <summary>
        /// While Product is null, this and the next two properties fall back to the values stored
        /// in the cart line.
        /// </summary>
        public string ProductName => Product?.Name ?? CartItem.ProductName;
        public string BarCode => Product?.MinBarCode ?? CartItem.BarCode;
        public string PhotoPath => Product?.PhotoPathUrl ?? CartItem.PhotoPath;
        /// <summary>
        /// Stays false until the product lookup returns a product.
        /// </summary>
        public bool IsFavorite => Product?.IsFavorite ?? false;
    }
}
