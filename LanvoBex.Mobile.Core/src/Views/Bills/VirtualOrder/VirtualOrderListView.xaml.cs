/*
 * Lists virtual orders in a floating-action layout and, once a VirtualOrderListViewModel is bound,
 * builds the action menus for creating orders for that view model's subsidiary customer. The first
 * menu is added only when the view model allows allocation and pushes a CreatePage. The second
 * opens a VirtualOrderPage whose callback refreshes the orders. Tapping the filter alternately
 * shows a filter page below barView and pops it, with the view model's IsFilterOpen flag recording
 * which step comes next.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;

using MenuItem = LanvoBex.Mobile.Core.Controls.MenuItem;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder
{
    public partial class VirtualOrderListView : FloatingActionLayout
    {
        private VirtualOrderListViewModel ViewModel { get; set; }

        public VirtualOrderListView()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // MainDisplayInfo.Height is in pixels, so dividing by Density gives
                // device-independent units; for example, 2436 / 3 = 812.
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is VirtualOrderListViewModel viewModel)
            {
                ViewModel = viewModel;

                // Menus are rebuilt for every newly bound view model, replacing the previous
                // collection.
                InitMenus();
            }
        }

        private void InitMenus()
        {
            // Without a subsidiary customer id no menus are built, and Menus keeps its earlier
            // value.
            if (ViewModel?.SubsidiaryCustomerId == null)
                return;

            var menus = new System.Collections.Generic.List<MenuItem>();

            if (ViewModel.IsSubsidiaryCustomerAllocate)
            {
                menus.Add(new MenuItem
                {
                    Text = "分配",
                    ImageSource = "ICON_FB_TAB_CHECKED",
                    ClickFunc = CreateAllocationOrderAsync
                });
            }

            menus.Add(new MenuItem
            {
                Text = "未分配",
                ImageSource = "ICON_CP_TAB_CHECKED",
                ClickFunc = CreateUnAllocationOrderAsync
            });

            Menus = new ObservableCollection<MenuItem>(menus);
        }

        private Task CreateAllocationOrderAsync()
        {
            return NavigationHelper.PushPageAsync(
                new CreatePage(
                    false,
                    ViewModel.SubsidiaryCustomerId.GetValueOrDefault(),
                    true,
                    default(BusinessCustomerType)));
        }

        private Task CreateUnAllocationOrderAsync()
        {
            return VirtualOrderPage.Create(
                ViewModel.SubsidiaryCustomerId.GetValueOrDefault(),
                ViewModel.SubsidiaryCustomerName,
                BusinessLineEnum.LaundryPos,
                () =>
                {
                    // Refreshes through whichever view model is bound when the callback runs, and
                    // does nothing if none is bound.
                    ViewModel?.RefreshOrder();
                });
        }

        private void OnFilterTapped(object sender, EventArgs e)
        {
            if (ViewModel == null)
                return;

            // The page tasks are started without being awaited, so the flag flips as soon as the
            // open or close begins.
            if (!ViewModel.IsFilterOpen)
            {
                OpenFilterPageAsync();
                ViewModel.IsFilterOpen = true;
            }
            else
            {
                CloseFilterPageAsync();
                ViewModel.IsFilterOpen = false;
            }
        }

        private async Task OpenFilterPageAsync()
        {
            await new VirtualOrderFilterPage(ViewModel).ShowAsDownAsync(barView);
        }

        private async Task CloseFilterPageAsync()
        {
            // Pops the top page, which closes the filter only while it is still on top of the
            // navigation stack.
            await NavigationHelper.PopPageAsync();
        }
    }
}
