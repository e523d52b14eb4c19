/*
 * Hosts a product list inside a web content page. The constructor builds the view model once
 * through the virtual CreateViewModel, GenerateViewModel returns that same instance to the base
 * page whatever the parameters, and Inited loads its Source URL with the page Config. Subclasses
 * swap the view model by overriding CreateViewModel.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product.Web;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Views.Product.Web
{
    public class ProductWebListPage : WebContentPage
    {
        private BillConfig _billConfig;
        protected ProductWebListViewModel _viewModel;
        public ProductWebListPage(BillConfig billConfig, Config config, OrderItemType orderItemType = OrderItemType.None, bool isLocal = true)
            : base(null, "产品列表", null,
            null,
            null,
            true, config)
        {
            _billConfig = billConfig;
            // This runs during base construction, so a CreateViewModel override executes before
            // any subclass constructor body and must not depend on subclass fields.
            _viewModel = CreateViewModel(billConfig, orderItemType, isLocal);
        }

        /// <summary>
        /// Default layout shows the status bar and toolbar and hides progress. ResizeOnKeyboard
        /// stays at its Config default.
        /// </summary>
        public ProductWebListPage(BillConfig billConfig, OrderItemType orderItemType = OrderItemType.None, bool isLocal = true)
            : this(
                billConfig,
                new Config()
                {
                    ShowStatusBar = true,
                    ShowToolbar = true,
                    IsHideProgress = true,
                },
                orderItemType,
                isLocal)
        {

        }

        protected virtual ProductWebListViewModel CreateViewModel(BillConfig billConfig, OrderItemType orderItemType = OrderItemType.None, bool isLocal = true)
        {
            return new ProductWebListViewModel(billConfig, orderItemType, isLocal);
        }
        protected override WebContentViewModel GenerateViewModel(Dictionary<string, object> parameters)
        {
            return _viewModel;
        }



        protected override void Inited()
        {
            LoadUrlAndCookies(_viewModel.Source, this.Config);
        }
    }
}
