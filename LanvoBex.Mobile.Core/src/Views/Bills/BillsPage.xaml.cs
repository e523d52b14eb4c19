/*
 * Builds the bills screen as a set of list views, one per bill kind the user is permitted to see,
 * and shows only the one matching the selected tab. BillsPage swaps a MainViewModel context for
 * its BillsViewModel, and the context change that follows adds a tab and a child view together for
 * each granted permission, keeping tab and child positions aligned. Each child's visibility is
 * bound to the shared TabViewModel's TabIndex. BillItemTemplate offers the same three list views
 * as data templates picked by an integer key.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillsPage : ContentView
    {
        /// <summary>
        /// Shared by the tab header and every child list, so selecting a tab changes which child is
        /// visible.
        /// </summary>
        private TabViewModel _tabViewModel = new TabViewModel();

        public BillsPage()
        {
            this.InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is MainViewModel model)
            {
                // Assigning BindingContext raises OnBindingContextChanged again, and that nested
                // pass, now seeing BillsViewModel, builds the tabs, so this pass stops here.
                this.BindingContext = model.BillsViewModel;

                return;
            }

            // Each block adds its tab and its child view together, so a skipped permission shifts
            // later views down; with only order and subsidiary-office rights, the order list is
            // index 0 and the subsidiary-office list is index 1.
            if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.List))
            {
                this._tabViewModel.Tabs.Add(new TabData() { TabColor = Color.FromHex("#333333"), Text = "销售提单" });

                this.carouselView.Children.Add(new AllSedoListPage(_tabViewModel));
            }

            if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Order.List))
            {
                this._tabViewModel.Tabs.Add(new TabData() { TabColor = Color.FromHex("#333333"), Text = "预售订单" });
                this.carouselView.Children.Add(new AllOrderListPage(_tabViewModel));
            }
            // Requires both the subsidiary employee type and the list permission.
            if (PreferenceService.IsSubsidiaryEmployeeType && FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.VirtualOrder.List))
            {
                this._tabViewModel.Tabs.Add(new TabData() { TabColor = Color.FromHex("#333333"), Text = "营业所提单" });
                this.carouselView.Children.Add(new AllVirtualOrderListView(_tabViewModel));
            }

            // With no permitted tabs, TabIndex is left unchanged and there is no child to show.
            if (this._tabViewModel.Tabs.Any())
            {
                this._tabViewModel.TabIndex = 0;
            }
            // Binds by position, which relies on the children having been added in tab order.
            for (var index = 0; index < this.carouselView.Children.Count; index++)
            {
                var view = this.carouselView.Children[index];
                this.BindingViewVisible(view, index);
            }
        }

        private void BindingViewVisible(View view, int index)
        {
            // EqualConverter compares TabIndex with the index passed as the converter parameter,
            // so the view is visible only when they match; TabIndex 2 shows the third child.
            view.SetBinding(IsVisibleProperty, new Binding(nameof(TabViewModel.TabIndex), BindingMode.Default, new EqualConverter(), index, source: _tabViewModel));
        }
    }

    public class BillItemTemplate : DataTemplateSelector
    {
        public BillItemTemplate(TabViewModel tabViewModel, ILandscapeControl landscapeControl)
        {

            // Each template builds a fresh view every time it is used, and all of them share the
            // given TabViewModel.
            this.SedoListTemplate = new DataTemplate(() =>
            {
                return new AllSedoListPage(tabViewModel)
                {
                    LandscapeControl = landscapeControl
                };
            });
            this.OrderListTemplate = new DataTemplate(() =>
            {
                return new AllOrderListPage(tabViewModel)
                {
                    LandscapeControl = landscapeControl
                };
            });
            // Unlike the other two templates, this one sets no LandscapeControl.
            this.VirtualListTemplate = new DataTemplate(() =>
            {
                return new AllVirtualOrderListView(tabViewModel);
            });
        }
        private DataTemplate SedoListTemplate { get; }
        private DataTemplate OrderListTemplate { get; }
        private DataTemplate VirtualListTemplate { get; }
        /// <summary>
        /// Integer 0 selects the sales bill list, 1 the presale order list, and any other integer
        /// the virtual order list; a non-integer item gets no template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is int type)
            {
                if (type == 0)
                {
                    return SedoListTemplate;
                }
                else if (type == 1)
                {
                    return OrderListTemplate;
                }
                else
                {
                    return VirtualListTemplate;
                }
            }

            return null;
        }
    }
}
