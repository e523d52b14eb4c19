/*
 * Cooperation-way chip with the localized All text and base arguments 0 and 0, reporting
 * CooperationWayType.None as its Value.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  using LanvoBex.Mobile.Data.Models.Kv;
  using LanvoBex.Mobile.Core.Localizations;

  public class CooperationWayAllItem : BaseCooperationWayItem {
    public CooperationWayAllItem() : base(Resource.All, 0, 0) {
    }

    public override CooperationWayType Value => CooperationWayType.None;
  }
}
