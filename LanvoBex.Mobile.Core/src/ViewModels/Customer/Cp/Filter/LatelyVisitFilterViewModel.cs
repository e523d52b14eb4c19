/*
 * Supplies the option list for a recent-visit enum filter. The constructor fills ItemsSource with
 * four fixed options straight away. LoadDatasAsync asks the customer service for options and
 * labels each one as its Text followed by its CustomerNumber in full-width parentheses. Any
 * failure falls back to the same fixed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;

public class LatelyVisitFilterViewModel: BaseEnumFilterViewModel
{
    private ICustomerService _customerService;

    public LatelyVisitFilterViewModel()
    {
        _customerService = this.GetService<ICustomerService>();
        ItemsSource.AddRange(Default());
    }

    protected override async Task<IEnumerable<FilterItemObj>> LoadDatasAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // If the query faults, task.Result rethrows inside the continuation. If the token is
            // cancelled first, the continuation is cancelled. Either way the await throws and the
            // catch lets the method return Default().
            return await _customerService.QueryCpLatelyVisitFilterAsync(cancellationToken).ContinueWith(task =>
            {
                return task.Result.Select((item) => new FilterItemObj(item.Type, $"{item.Text}（{item.CustomerNumber}）")).ToList();
            }, cancellationToken);
        }
        catch (Exception)
        {
        }

        return Default();
    }

    private List<FilterItemObj> Default()
    {
        return new()
        {
            new FilterItemObj(LatelyVisitType.Unlimited, "全部"),
            new FilterItemObj(LatelyVisitType.SevenDaysNotVisit, "7天未拜访"),
            new FilterItemObj(LatelyVisitType.MonthNotVisit, "30天未拜访"),
            new FilterItemObj(LatelyVisitType.ThreeMonthNotVisit, "90天未拜访"),
        };
    }
}
