/*
 * Shows a product's detail page for a view model type chosen by the caller. The constructor builds
 * the view model by reflection, sets it as both the binding context and the web view's model, and
 * fills in the id and item. It then loads the product's detail address and hands the view model to
 * the caller. When the page disappears, the buy callback fires.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System;
using System.Reflection;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public class ProductDetailPage<TViewmodel> : ProductDetailPage
        where TViewmodel : ProductDetailViewModelBase
    {
        public ProductDetailPage(long id, BaseProductItemModel item, Action<TViewmodel> action)
        {
            BindingContext = _viewmodel = CreateViewModel();
            WebContentView.ViewModel = _viewmodel;
            _viewmodel.Id = id;
            _viewmodel.Item = item;
            var source = $"https://app.example/sales_mobile/#/product/detail?id={id}";
            _viewmodel.InitSource(source,true, true);

            // The caller's action runs last, so it sees the id, item and loaded source already
            // set.
            action?.Invoke((TViewmodel)this.BindingContext);
        }

        /// <summary>
        /// Called when the page closes, so the caller reads the product's cart line again (none
        /// when it was not bought).
        /// </summary>
        public Action<bool> BuyCallback { get; set; }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This passes true on every close, whether or not anything was bought.
            BuyCallback?.Invoke(true);
        }

        private TViewmodel CreateViewModel()
        {
            // This finds a parameterless constructor, public or not.
            var constructor = typeof(TViewmodel).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { }, null);
            if (constructor != null)
            {
                return (TViewmodel)constructor.Invoke(new object[] { });
            }
            // A type without such a constructor yields null here.
            return default(TViewmodel);
        }
    }
}
