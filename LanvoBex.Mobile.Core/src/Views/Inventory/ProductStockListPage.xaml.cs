/*
 * Code-behind for an inventory stock list page: the constructor takes the view model from the
 * page's binding context, and appearing runs the model's async initialization until its callback
 * marks the page initialized. Tapping a tips element turns on its tooltip.
 */
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Inventory;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductStockListPage : BasePage
    {
        private readonly ProductStockListViewModel _viewmodel;

        public ProductStockListPage()
        {
            InitializeComponent();
            _viewmodel = (ProductStockListViewModel)BindingContext;
        }

        protected override async void OnAppearing()
        {
            // The flag is set only when the view model invokes the callback, so initialization
            // repeats on later appearances until that happens.
            if (Initialized) return;
            await _viewmodel.InitializeAsync(() =>
            {
                this.Initialized = true;
            });
        }

        private void HandleTipsTapped(object sender, EventArgs e)
        {
            TooltipEffect.SetTooltipVisible(sender as Element, true);
        }

        private void HandlePageLoaded(object sender, EventArgs e)
        {
        }
    }
}
