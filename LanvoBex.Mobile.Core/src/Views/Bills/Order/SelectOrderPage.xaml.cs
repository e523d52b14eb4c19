/*
 * Builds a SelectOrderViewModel from the constructor arguments, binds it as the page's context,
 * and starts its request when the page loads. The view model calls back into the page to show or
 * close a filter popup anchored below FilterButton.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Bills.Order.SubViews;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using Xamarin.CommunityToolkit.Effects;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.Bills.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectOrderPage : BasePage
    {
        /// <summary>
        /// Set only after this page has shown the filter popup, so a hide request pops a popup only
        /// when one is open.
        /// </summary>
        private bool isFilterVisible;
        private readonly SelectOrderViewModel viewModel;

        public SelectOrderPage(bool isLocal, Action<SaleOrderItemViewModel> callback, long? customerId = null, BusinessLineEnum businessLine = BusinessLineEnum.Nothing, 
            SalesOrderBillTypeSubIdEnum[] billTypes = null)
        {
            InitializeComponent();
            // Kept in a field because the toggle and load handlers use it after construction.
            this.BindingContext = viewModel = new SelectOrderViewModel(
                    isLocal,
                    callback,
                    customerId,
                    businessLine,
                    billTypes)
            {
                OnFilterToggled = OnFilterToggled
            };
        }

        private async void OnFilterToggled(bool isVisible)
        {
            if (isVisible)
            {
                // Restores the last query into the filter before it is shown.
                viewModel.FilterViewModel.SetWithLastQuery();
                // Places the popup 5 units below FilterButton's Y position.
                await this.ShowAsDownAsync(FilterButton, new SelectOrderFilterPage(viewModel.FilterViewModel), true, FilterButton.Y + 5);
                isFilterVisible = true;
            }
            else
            {
                if (isFilterVisible)
                {
                    // Pops the popup without animation.
                    await NavigationHelper.PopPopupAsync(false);
                    isFilterVisible = false;
                }
            }
        }

        private void HandlePageLoaded(object sender, EventArgs e)
        {
            this.viewModel.StartRequest();
        }
    }
}
