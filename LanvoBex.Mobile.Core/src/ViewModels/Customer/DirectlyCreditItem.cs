/*
 * Cooperation-way chip with the localized DirectlyCredit text and base arguments 2 and 0,
 * reporting CooperationWayType.Credit as its Value.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class DirectlyCreditItem : BaseCooperationWayItem {
    public DirectlyCreditItem() : base(Resource.DirectlyCredit, 2, 0) {
    }

    public override CooperationWayType Value => CooperationWayType.Credit;
  }
}
