/*
 * Opens a product list in pick-only mode and hands the products the user picks back to a
 * caller-supplied callback. OpenWithPickOnly first resets the shared cart, then builds and pushes
 * the page. The page passes the already-picked ids to its view model before the base setup runs.
 * It then routes the view model's pick result through OnPickResult, which invokes the callback and
 * pops the page. OnDestroy drops both callback references.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Core.Views.Sales;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using FFImageLoading.Cache;

namespace LanvoBex.Mobile.Core.Views.Bills
{
    public partial class PickOnlyProductListPage : ProductListBasePage<PickOnlyProductListViewModel>
    {
        /// <summary>
        /// Receives the final list of picked products. It is cleared in OnDestroy.
        /// </summary>
        Action<List<PickProductDto>> _pickResultAction;

        List<long> _pickIds;

        /// <summary>
        /// Lists the company's and distributor's products to pick from; the ids in the condition
        /// start out picked.
        /// </summary>
        public PickOnlyProductListPage(PickProductCondition condition, Action<List<PickProductDto>> pickResultAction)
            : base(false, false, OrderItemType.OnlyPick, new ViewModels.Common.BillConfig
            {
                CompanyId = condition?.CompanyId ?? 0,
                DistributorId = condition?.DistributorId ?? 0
            })
        {
            // A null condition leaves this null and makes the company and distributor ids 0 in the
            // base config.
            _pickIds = condition?.PickedIds;
            _pickResultAction = pickResultAction;
            // The view model is created here, so OnViewModelSet can push the picked ids into it.
            ViewModel = new PickOnlyProductListViewModel();
        }

        protected override void OnViewModelSet()
        {
            // The ids are copied before base.OnViewModelSet, so the base setup already sees them.
            this.ViewModel.PickIds = this._pickIds;
            base.OnViewModelSet();
        }

        /// <summary>
        /// Forwards the result to the caller and then pops this page. The pop is not awaited.
        /// </summary>
        void OnPickResult(List<PickProductDto> result)
        {
            _pickResultAction?.Invoke(result);
            NavigationHelper.PopPageAsync();
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            // Wired after base.OnCreate, with ViewModel already set in the constructor.
            this.ViewModel.PickResultAction = OnPickResult;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cleared so a late result from the view model can no longer call back into this page
            // or the caller.
            this.ViewModel.PickResultAction = null;
            _pickResultAction = null;
        }

       


        public static async Task OpenWithPickOnly(Action<List<PickProductDto>> pickAction , PickProductCondition condition)
        {
            // The cart is reset before the page exists, so picks start from an empty cart.
            CartService.Current.Reset();

            var page = new PickOnlyProductListPage(condition, pickAction);

            await NavigationHelper.PushPageAsync(page);
        }


    }
}
