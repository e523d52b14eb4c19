/*
 * Shows a popup over a selected-products view model that comes from the XAML binding context, with
 * its pick-only flag, item type and removal callback set in the constructor. The view model is
 * initialized on iOS from OnAppearing and on other platforms from the page-loaded handler. The
 * content is capped at 500 units tall, and tapping the background closes the popup.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Sedo;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    public partial class SelectedProductsList : PopupPage
    {
        private readonly SelectedProductViewModel _viewModel;

        private bool Initialized { get; set; }

        public SelectedProductsList(OrderItemType itemType, bool isPickOnly, Action productRemovedAction = null)
        {
            InitializeComponent();

            // The view model exists only after InitializeComponent builds the XAML, so this cast
            // must follow it.
            _viewModel = (SelectedProductViewModel)BindingContext;
            _viewModel.IsPickOnly = isPickOnly;
            _viewModel.ProductRemovedAction = productRemovedAction;
            _viewModel.ItemType = itemType;
        }

        void ContentSizeChanged(object sender, EventArgs e)
        {
            var view = sender as Layout;
            // Only heights above the cap shrink: 620 becomes 500, while 480 is left as is.
            if (view != null && view.Height > 500)
            {
                view.HeightRequest = 500;

                view.ForceLayout();
            }
        }

        private async void BgTapped(object sender, EventArgs e)
        {
            await NavigationHelper.PopPopupAsync(true);
        }

        protected async virtual void HandlePageLoaded(object sender, EventArgs e)
        {
            // iOS initializes from OnAppearing, so returning here keeps Initialize from running
            // twice.
            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }

            await _viewModel.Initialize();
        }

        protected override async void OnAppearing()
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                return;
            }

            // OnAppearing runs each time the popup appears, so this flag limits Initialize to the
            // first time.
            if (Initialized)
            {
                return;
            }

            await _viewModel.Initialize();

            Initialized = true;
        }
    }
}
