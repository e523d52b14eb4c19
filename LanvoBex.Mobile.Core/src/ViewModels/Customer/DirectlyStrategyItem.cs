/*
 * Cooperation-way chip with the localized Strategy text and base arguments 1 and 1, reporting
 * CooperationWayType.Strategy as its Value.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class DirectlyStrategyItem : BaseCooperationWayItem {
    public DirectlyStrategyItem() : base(Resource.Strategy, 1, 1) {
    }

    public override CooperationWayType Value => CooperationWayType.Strategy;
  }
}
