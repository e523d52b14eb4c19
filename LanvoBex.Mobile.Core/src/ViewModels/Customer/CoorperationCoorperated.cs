/*
 * Cooperation-state chip for Coorperated, with base arguments 0 and 0, placed first in
 * CustomerKvFilterViewModel's two-entry CoorperationStatus list.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CoorperationCoorperated : BaseCooperationItem {
    public CoorperationCoorperated() : base(Resource.Coorperated, 0, 0) {
    }

    public override CooperationType Value => CooperationType.Coorperated;
  }
}
