/*
 * Customer-type chip with the localized GroupMeal text and base arguments 2 and 0, whose Value is
 * CustomerType.GroupMeal.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerGroupMeal : BaseCustomerTypeItem {
    public CustomerGroupMeal() : base(Resource.GroupMeal, 2, 0) {
    }

    public override CustomerType Value => CustomerType.GroupMeal;
  }
}
