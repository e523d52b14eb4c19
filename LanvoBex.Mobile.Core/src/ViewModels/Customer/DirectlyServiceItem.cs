/*
 * Cooperation-way chip with the localized DirectlyService text and base arguments 0 and 1,
 * reporting CooperationWayType.Service as its Value.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class DirectlyServiceItem : BaseCooperationWayItem {
    public DirectlyServiceItem() : base(Resource.DirectlyService, 0, 1) {
    }

    public override CooperationWayType Value => CooperationWayType.Service;
  }
}
