/*
 * Looks up customer-list tabs by their CustomerListTab value, either as a yes/no test or as the
 * position of the first match in enumeration order.
 */
using System.Linq;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class CustomerListExtension
    {
        public static bool ContainsTab(this IEnumerable<TabViewModel> tabs, CustomerListTab tab)
        {
            return tabs.Any(t => t.Tab == tab);
        }

        public static int IndexOfTab(this IEnumerable<TabViewModel> tabs, CustomerListTab tab)
        {
            var i = 0;
            foreach (var t in tabs)
            {
                if (t.Tab == tab)
                {
                    return i;
                }

                i++;
            }

            // -1 means no tab matched, which is also the result for an empty sequence.
            return -1;
        }
    }
}
