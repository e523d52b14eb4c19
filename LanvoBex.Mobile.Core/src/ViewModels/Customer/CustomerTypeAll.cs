/*
 * Customer-type chip with the localized All text and base arguments 0 and 0, whose Value is
 * CustomerType.None.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerTypeAll : BaseCustomerTypeItem {
    public CustomerTypeAll() : base(Resource.All, 0, 0) {
    }

    public override CustomerType Value => CustomerType.None;
  }
}
