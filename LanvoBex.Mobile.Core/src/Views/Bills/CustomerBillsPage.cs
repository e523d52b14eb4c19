/*
 * Builds the customer order-management page as a stack of list views in one grid, with a tab strip
 * to switch between them. Each list is added only when the user holds the matching function
 * permission and the customer's subsidiary status allows it. Each added list also gets a tab in
 * the shared TabViewModel, in the same order. A binding then makes a list visible only while
 * TabViewModel.TabIndex equals that list's position, so selecting a tab shows exactly one list. A
 * busy indicator sits over the lists, and Initialize checks network and token state when the page
 * is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Events;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills
{
    [EventTrack("CustomerBillsPage")]
    public class CustomerBillsPage : ToolbarPage
    {
        private ActivityIndicator _progressLayout;
        internal CreatOrderConfig _config;
        private DateTime _progressTime = DateTime.MinValue;

        /// <summary>
        /// The tab strip and every child list view share this one view model, so changing TabIndex
        /// here switches the visible list.
        /// </summary>
        private TabViewModel _tabViewModel = new TabViewModel();

        public CustomerBillsPage(CreatOrderConfig config)
        {
            this.ToolbarBackgroundColor = Color.White;
            this.Title = "订单管理";
            _config = config;
            Shell.SetTabBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            var Grid = new Grid();
            var pageCotent = new Grid();
            SubContent = Grid;
            var tabList = new List<int>();
            if (FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.List))
            {
                // Ordinary customers always get this tab, but subsidiary customers get it only
                // once allocated.
                if (!config.IsSubsidiaryCustomer || config.IsSubsidiaryCustomerAllocated)
                {
                    tabList.Add(0);
                    _tabViewModel.Tabs.Add(new TabData
                    {
                        TabColor = Color.FromHex("#333333"),
                        Text = "销售提单"
                    });

                    // The children are added in the same order as the tabs, so a tab's position is
                    // also its child's position in pageCotent.
                    pageCotent.Children.Add(new CustomerSedoListPage(_tabViewModel, config.CustomerId, config.IsSubsidiaryCustomer, config));
                }


            }

            if (FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Order.List))
            {
                //子客户 且 未分配 不展示
                if (!config.IsSubsidiaryCustomer || config.IsSubsidiaryCustomerAllocated)
                {
                    tabList.Add(1);
                    _tabViewModel.Tabs.Add(new TabData
                    {
                        TabColor = Color.FromHex("#333333"),
                        Text = "预售订单"
                    });

                    pageCotent.Children.Add(new CustomerOrderListPage(_tabViewModel, config.CustomerId.GetValueOrDefault(), config.IsSubsidiaryCustomer, config));
                }

            }

            // The branch-office tab needs a subsidiary employee login, the permission, and a
            // subsidiary customer. Unlike the other two tabs, an unallocated subsidiary customer
            // still gets it.
            if (PreferenceService.IsSubsidiaryEmployeeType &&
                FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.VirtualOrder.List) &&
                config.IsSubsidiaryCustomer)
            {
                tabList.Add(2);
                _tabViewModel.Tabs.Add(new TabData
                {
                    TabColor = Color.FromHex("#333333"),
                    Text = "营业所提单"
                });


                pageCotent.Children.Add(new CustomerVirtualOrderListView(_tabViewModel, config.CustomerId.GetValueOrDefault(),
                config.CustomerName, config.IsSubsidiaryCustomerAllocated));
            }


            // Starts on the first tab when any exists. When no tab was added, TabIndex keeps
            // whatever value TabViewModel gives it.
            if (_tabViewModel.Tabs.Any())
            { _tabViewModel.TabIndex = 0; }
            // The index i is the child's position, not the 0/1/2 key in tabList. If the sales tab
            // is missing, for example, the order list is bound to index 0.
            for (int i = 0; i < pageCotent.Children.Count; i++)
            {
                var temp = pageCotent.Children[i];
                BindingViewVisible(temp, i);
            }
            Grid.Children.Add(pageCotent);

            // Added after pageCotent, so the grid draws the indicator on top of the lists,
            // centered. It starts stopped.
            _progressLayout = new ActivityIndicator
            {
                WidthRequest = 32,
                HeightRequest = 32,
                IsRunning = false,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.Children.Add(_progressLayout);
            Initialize(config);
        }


        /// <summary>
        /// EqualConverter turns TabIndex into true only when it equals index. With three tabs and
        /// TabIndex 1, only the second child is visible.
        /// </summary>
        private void BindingViewVisible(View view, int index)
        {
            view.SetBinding(VisualElement.IsVisibleProperty, new Binding("TabIndex", converter: new Xamarin.CommunityToolkit.Converters.EqualConverter(), converterParameter: index, source: _tabViewModel));
        }

        /// <summary>
        /// Runs from the constructor as async void, so the constructor does not wait for it. When
        /// there is no network access, it stops the indicator and returns before checking the
        /// token.
        /// </summary>
        async void Initialize(CreatOrderConfig config)
        {

            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                _progressLayout.IsRunning = false;
                return;
            }
            if (!TokenHelper.Validate(PreferenceService.Token))
                return;

        }




    }
}
