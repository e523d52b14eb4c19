/*
 * Customer-type chip with the localized SupplyChain text and base arguments 2 and 1, whose Value
 * is CustomerType.SupplyChain.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerSupplyChain : BaseCustomerTypeItem {
    public CustomerSupplyChain() : base(Resource.SupplyChain, 2, 1) {
    }

    public override CustomerType Value => CustomerType.SupplyChain;
  }
}
