/*
 * Builds the activity-status filter options for a customer list. The constructor first fills the
 * inherited ItemsSource with four fixed entries, so the filter has options before any remote load.
 * When the base class's LoadDatas runs, LoadDatasAsync asks the customer service for the options
 * and appends each option's CustomerNumber to its text. If that query fails for any reason, the
 * same four fixed entries come back without counts.
 */
using System.Collections.Generic;
using System.Threading;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading.Tasks;
using System.Linq;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    public class ActiveFilterViewModel : BaseEnumFilterViewModel
    {
        private ICustomerService _customerService;

        public ActiveFilterViewModel()
        {
            _customerService = GetService<ICustomerService>();
            // Seeds the list synchronously so it is never empty while waiting for LoadDatas; a
            // later LoadDatas replaces these entries.
            ItemsSource.AddRange(Default(), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
        }

        protected override async Task<IEnumerable<FilterItemObj>> LoadDatasAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                // ContinueWith runs even when the query faults, and task.Result then throws an
                // AggregateException. A cancelled continuation throws when awaited. The empty
                // catch below swallows both cases and falls through to the fixed list.
                return await _customerService.QueryCpActiveFilterAsync(cancellationToken)
                    .ContinueWith(task =>
                    {
                        // For example, an option with Text "A" and CustomerNumber 12 becomes the
                        // label "A（12）", using full-width parentheses; the Type value is kept as
                        // the option's value.
                        return task.Result.Select(item => new FilterItemObj(item.Type, $"{item.Text}（{item.CustomerNumber}）")).ToList();
                    }, cancellationToken);
            }
            catch (System.Exception)
            {
            }

            // This is the fallback for any failure. It holds the same four options as Default,
            // without counts.
            return await Task.FromResult(new List<FilterItemObj>()
            {
                new FilterItemObj(CpActiveType.Unset, "全部"),
                new FilterItemObj(CpActiveType.NotChecked, "未检查活动"),
                new FilterItemObj(CpActiveType.HasChecked, "已检查活动"),
                new FilterItemObj(CpActiveType.NoActive, "无活动")
            });
        }

        private List<FilterItemObj> Default()
        {
            return new List<FilterItemObj>()
            {
                new FilterItemObj(CpActiveType.Unset, "全部"),
                new FilterItemObj(CpActiveType.NotChecked, "未检查活动"),
                new FilterItemObj(CpActiveType.HasChecked, "已检查活动"),
                new FilterItemObj(CpActiveType.NoActive, "无活动")
            };
        }
    }
}
