/*
 * Carries the chips chosen in the filter popup: SubmitFilterCommand fills it, and the
 * AlreadySelect setter reads it back to re-mark chips with equal Value.
 */
using System.Collections.Generic;


namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerKvFilterResult {
    public BaseCooperationItem CooperationState { get; set; }

    public List<CustomerTypeFilterItem> CustomerTypes { get; set; }

    public List<CooperationTypeFilterItem> CooperationWays { get; set; }
    public List<NextVisitTypeItem> NextVisitTypes { get; set; }
  }
}
