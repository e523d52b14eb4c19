/*
 * Cooperation-way chip with the localized DirectlyCash text and base arguments 1 and 0, reporting
 * CooperationWayType.Cash as its Value.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  using LanvoBex.Mobile.Data.Models.Kv;
  using LanvoBex.Mobile.Core.Localizations;

  public class DirectlyCashItem : BaseCooperationWayItem {
    public DirectlyCashItem() : base(Resource.DirectlyCash, 1, 0) {

    }

    public override CooperationWayType Value => CooperationWayType.Cash;
  }
}
