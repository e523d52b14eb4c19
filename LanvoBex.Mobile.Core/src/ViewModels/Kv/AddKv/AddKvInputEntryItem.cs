/*
 * Fixes the single-line input row to CustomerKvDto and restates both DTO methods as abstract
 * overrides, so each concrete subclass must still implement them.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.Kv;
    using LanvoBex.Mobile.Core.Shared;
    using LanvoBex.Mobile.Core.Views.Kv.AddKv;

    public abstract class AddKvInputEntryItem : AbstractInputEntryItem<CustomerKvDto>
    {
        internal AddKvInputEntryItem(string tip) : base(tip) { }

        public abstract override void BackFillContentWithCustomerKv(CustomerKvDto customer);

        public abstract override void CreateOrUpdateKvItem(CustomerKvDto customer);
    }
}
