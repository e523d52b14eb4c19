/*
 * Turns a navigation request from web content, made of a page key and a parameter dictionary, into
 * a native page and pushes it. PageMaps holds one factory per key. Navi looks the key up, awaits
 * the factory and pushes only a non-null result, so unknown keys or unusable parameters do
 * nothing.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class DistributorWebViewModel : WebContentViewModel
    {
        public Task NaviPage(NaviParam param) => param.Navi();
    }

    public class NaviParam
    {
        public string Page { get; set; }
        public Dictionary<string, object> Params { get; set; }

        public const string CustomerDetail = "CustDetail";

        public async Task Navi()
        {
            // Page must not be null, because Dictionary.TryGetValue throws on a null key.
            if (PageMaps.TryGetValue(Page, out var pageFactory))
            {
                var page = await pageFactory(Params);
                if (page != null)
                {
                    await NavigationHelper.PushPageAsync(page, true, false, null, false, null);
                }
            }
        }

        public static readonly Dictionary<string, Func<Dictionary<string, object>, Task<ContentPage>>> PageMaps =
            new Dictionary<string, Func<Dictionary<string, object>, Task<ContentPage>>>()
            {
                [CustomerDetail] = async (param) =>
                {
                    if (param != null)
                    {
                        // Id must arrive as a string that parses to a long: "42" opens customer
                        // 42, while a boxed number 42 fails the string check and yields no page.
                        if (param.TryGetValue("Id", out var idObj) && idObj is string idStr &&
                            long.TryParse(idStr, out var customerId))
                        {
                            // IsControlled must be a boxed true; a missing value, false or a
                            // string such as "true" all lead to MisControlDetailPage.
                            if (param.TryGetValue("IsControlled", out var controlledObj) && controlledObj is bool &&
                                (bool)controlledObj)
                            {
                                // The page is returned without waiting for this fetch to finish.
                                DependencyService.Get<ICustomerService>().FetchCustomersByIdAsync(
                                    new List<long>(new []{customerId}));
                                return new ConsumerGoodsCustomerDetailPage(customerId, false, null,
                                    BusinessCustomerType.MisGoods);
                            }
                            else
                            {
                                return new MisControlDetailPage(customerId);
                            }
                        }
                    }

                    return null;
                }
            };
    }
}
