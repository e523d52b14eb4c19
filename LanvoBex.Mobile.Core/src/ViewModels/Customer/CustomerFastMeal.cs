/*
 * Customer-type chip with the localized FastMeal text and base arguments 0 and 1, whose Value is
 * CustomerType.FastMeal.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerFastMeal : BaseCustomerTypeItem {
    public CustomerFastMeal() : base(Resource.FastMeal, 0, 1) {
    }

    public override CustomerType Value => CustomerType.FastMeal;
  }
}
