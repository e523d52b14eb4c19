/*
 * Extension helpers for filter button collections: one gathers the Data of every selected button,
 * the other clears every button's selection.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public static class FilterButtonExtension
    {
        // 获取所选中的数据
        public static List<D> GetSelectedData<D>(this IEnumerable<FilterButtonModel<D>> buttons)
        {
            // Returns null rather than an empty list when buttons is null or no button is
            // selected.
            var datas = buttons?.Where(button => button.IsSelected).Select(button => button.Data).ToList();
            if (datas == null || !datas.Any())
                return null;
            return datas;
        }

        public static void Reset(this IEnumerable<FilterButtonModel> buttons)
        {
            foreach (var button in buttons)
            {
                button.IsSelected = false;
            }
        }
    }
}
