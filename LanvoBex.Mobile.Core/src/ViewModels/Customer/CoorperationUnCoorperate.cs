/*
 * Cooperation-state chip for UnCoorperated, with base arguments 1 and 0, placed second in
 * CustomerKvFilterViewModel's CoorperationStatus list.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CoorperationUnCoorperate : BaseCooperationItem {
    public CoorperationUnCoorperate() : base(Resource.UnCoorperated, 1, 0) {
    }

    public override CooperationType Value => CooperationType.UnCoorperated;
  }
}
