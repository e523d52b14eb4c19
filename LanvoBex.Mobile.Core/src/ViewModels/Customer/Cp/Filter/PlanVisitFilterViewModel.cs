/*
 * Provides the plan-visit filter options for customer visits. Five fixed options show at once, and
 * LoadDatasAsync fetches server options whose labels add a customer count in full-width brackets.
 * If the fetch fails, the fixed list is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    /// <summary>
    /// 客户-客户拜访-筛选-客户拜访计划 筛选ViewModel
    /// </summary>
    public class PlanVisitFilterViewModel : BaseEnumFilterViewModel
    {
        private readonly ICustomerService _customerService;

        public PlanVisitFilterViewModel()
        {
            _customerService = GetService<ICustomerService>();
            ItemsSource.AddRange(Default(), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
        }
        
        protected override async Task<IEnumerable<FilterItemObj>> LoadDatasAsync(
            CancellationToken cancellationToken = default)
        {
            try
            {
                // The continuation reads task.Result, so a faulted query rethrows inside it and
                // reaches the catch below as an exception.
                return await _customerService.QueryCpPlanVisitFilterAsync(cancellationToken)
                    .ContinueWith(task =>
                    {
                        // Each label is the text followed by the count, so Text "Today" with
                        // CustomerNumber 3 becomes "Today（3）".
                        return task.Result.Select(item => new FilterItemObj(item.Type,
                            $"{item.Text}（{item.CustomerNumber}）")).ToList();
                    }, cancellationToken);
            }
            catch (Exception)
            {
                //  ignore
            }

            // This line is also reached on cancellation, so callers get the default options
            // instead of an exception.
            return Default();
        }

        private List<FilterItemObj> Default()
        {
            return new List<FilterItemObj>()
            {
                new FilterItemObj(CpPlanVisitType.All, "全部"),
                new FilterItemObj(CpPlanVisitType.TodayVisit, "今天计划拜访"),
                new FilterItemObj(CpPlanVisitType.TomorrowVisit, "明天计划拜访"),
                new FilterItemObj(CpPlanVisitType.AfterTomorrowVisit, "后天计划拜访"),
                new FilterItemObj(CpPlanVisitType.TodayVisited, "今日已拜访"),
            };
        }
    }
}
