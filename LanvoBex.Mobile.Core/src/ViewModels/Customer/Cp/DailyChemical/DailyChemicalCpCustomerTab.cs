/*
 * Customer list tabs with Description labels. All has value 0 and is the default.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.DailyChemical;

public enum DailyChemicalCpCustomerTab
{
    [Description("全部客户")]
    All,
    [Description("线内拜访")]
    VisitInRoute,
    [Description("线外拜访")]
    VisitOutRoute,
}
