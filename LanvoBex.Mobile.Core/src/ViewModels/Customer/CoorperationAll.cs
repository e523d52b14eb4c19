/*
 * Cooperation-state chip with the localized All text and base arguments 0 and 0, whose Value is
 * CooperationType.None.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CoorperationAll : BaseCooperationItem {
    public CoorperationAll() : base(Resource.All, 0, 0) {
    }

    public override CooperationType Value => CooperationType.None;
  }
}
