/*
 * Next-visit chip whose integer Value is fixed at construction; text, column and row, which
 * defaults to 0, go to BaseKvFilterItem.
 */
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class NextVisitTypeItem : BaseKvFilterItem<int> {
    public NextVisitTypeItem(string text, int value, int column, int row = 0) : base(text, column, row) {
      this.Value = value;
    }

    public override int Value {
      get;
    }
  }
}
