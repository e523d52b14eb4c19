/*
 * Customer-type chip with the localized SpecialMeal text and base arguments 1 and 1, whose Value
 * is CustomerType.SpecialMeal.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerSpecialMeal : BaseCustomerTypeItem {
    public CustomerSpecialMeal() : base(Resource.SpecialMeal, 1, 1) {
    }

    public override CustomerType Value => CustomerType.SpecialMeal;
  }
}
