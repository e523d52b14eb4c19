/*
 * Shared base for product detail pages. InitializeAsync loads the product with id Id from the
 * product service and shows a toast and pops the page when nothing comes back. Otherwise it copies
 * the favorite state from Item, records a view event and runs the completion callback. Subclasses
 * supply BuyCommand and may replace ButtonText, and Id and Item must be set before InitializeAsync
 * runs because it reads both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// 产品详情
    /// </summary>
    public abstract class ProductDetailViewModelBase : WebContentViewModel
    {
        #region IOC

        /// <summary>
        /// 产品服务
        /// </summary>
        readonly IProductService _productService = DependencyService.Get<IProductService>(DependencyFetchTarget.GlobalInstance);

        #endregion


        #region Properties

        /// <summary>
        /// 主产品Id
        /// </summary>
        public long Id { get; internal set; }

        private bool _isFavorite;
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }

        /// <summary>
        /// 产品本身
        /// 只有真正获取产品详情的时候，才是完整的数据
        /// </summary>        
        public ProductDto Product { get; set; }

        /// <summary>
        /// 当前产品的ViewModel
        /// </summary>
        public BaseProductItemModel Item { get; set; }

        /// <summary>
        /// 添加按钮文本
        /// </summary>
        public virtual string ButtonText { get; } = "添加购买";

        #endregion

        #region Commands

        /// <summary>
        /// 收藏命令
        /// </summary>
        public ICommand CollectCommand => new AsyncCommand(async () =>
        {
            // The flag flips locally first, and Item.FavoriteAsync is started without being
            // awaited, so the shown state changes before that call finishes.
            IsFavorite = !IsFavorite;
            Item.FavoriteAsync();
        });

        /// <summary>
        /// 立即购买，加入购物车
        /// </summary>
        public abstract ICommand BuyCommand { get; }

        #endregion

        #region Override

        public override async Task InitializeAsync(Action completedAction = null)
        {
            PageTitle = "产品详情";
            var products = await _productService.GetProductsAsync(new List<long> { Id }, true);
            // A null or empty result counts as failure: the user sees a toast, the page is popped
            // and completedAction is never run.
            if (products == null || products.Count < 1)
            {
                DialogService.Toast("获取产品信息失败");
                await NavigationHelper.PopPageAsync();
                return;
            }
            Product = products[0];
            // Item must not be null here; the favorite state comes from the list item, not from
            // the fetched product.
            IsFavorite = Item.IsFavorite;
            Product = products.FirstOrDefault();
            Track();
            completedAction?.Invoke();
        }

        /// <summary>
        /// 产品详情的埋点
        /// </summary>
        async void Track()
        {
            // Track is async void and is not awaited by InitializeAsync; every exception from
            // loading the properties or sending the event is swallowed, so tracking cannot break
            // page start-up.
            try
            {
                var properties = await GetProductTrackProperties(Id);
                EventTrack.New("ViewProductManual")
                    .Property("action_type", "2")
                    .Property(properties)
                    .Track();
            }
            catch
            {
            }
        }

        #endregion
    }
}
