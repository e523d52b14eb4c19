/*
 * Customer-type chip with the localized DinnerMeal text and base arguments 1 and 0, whose Value is
 * CustomerType.Dinner.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerDinner : BaseCustomerTypeItem {
    public CustomerDinner() : base(Resource.DinnerMeal, 1, 0) {
    }

    public override CustomerType Value => CustomerType.Dinner;
  }
}
