/*
 * Picks which bill list view to show for a customer from an integer tab key. Key 0 maps to the
 * sales bill list, key 1 to the presale order list, and any other integer to the branch-office
 * bill list. All three templates build their view from the same tab view model and order config,
 * which the constructor captures.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills
{
    public class CustomerBillBillItemTemplate : DataTemplateSelector
    {
        /// <summary>
        /// Each template wraps a factory lambda, so every time Xamarin.Forms realizes a template it
        /// builds a fresh view from the captured tabViewModel and config. The customer id reaches
        /// the sales list unchanged, while the other two lists get 0 when it is null.
        /// </summary>
        public CustomerBillBillItemTemplate(TabViewModel tabViewModel, CreatOrderConfig config)
        {
            SedoListTemplate = new DataTemplate(() =>
            {
              return new CustomerSedoListPage(tabViewModel, config.CustomerId, config.IsSubsidiaryCustomer, config);
            });
            OrderListTemplate = new DataTemplate(() =>
            {
                return new CustomerOrderListPage(tabViewModel, config.CustomerId ?? 0, config.IsSubsidiaryCustomer, config);
            });
            VirtualListTemplate = new DataTemplate(() =>
            {
                return new CustomerVirtualOrderListView(tabViewModel, config.CustomerId.GetValueOrDefault(),
               config.CustomerName, config.IsSubsidiaryCustomerAllocated);
            });
        }

        DataTemplate SedoListTemplate { get; }

        DataTemplate OrderListTemplate { get; }

        DataTemplate VirtualListTemplate { get; }



        /// <summary>
        /// Unboxes an int item and matches it exactly. For example, 0 selects SedoListTemplate, 1
        /// selects OrderListTemplate, and 2 or -5 both select VirtualListTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is int)
            {
                var key = (int)item;
                if (key == 0)
                {
                    return SedoListTemplate;
                }
                else if (key == 1)
                {
                    return OrderListTemplate;
                }
                else
                {
                    return VirtualListTemplate;
                }

            }
            // Any item that is not a boxed int, including null, gets no template.
            return null;

        }
    }
}
