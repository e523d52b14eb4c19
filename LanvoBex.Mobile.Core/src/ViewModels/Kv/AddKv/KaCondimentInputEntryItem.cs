/*
 * Fixes the single-line input row to KaCondimentDto and restates both DTO methods as abstract
 * overrides, so each concrete subclass must still implement them.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
    using LanvoBex.Mobile.Core.Shared;
    using LanvoBex.Mobile.Core.Views.Kv.AddKv;

    public abstract class KaCondimentInputEntryItem : AbstractInputEntryItem<KaCondimentDto>
    {
        internal KaCondimentInputEntryItem(string tip) : base(tip) { }

        public abstract override void BackFillContentWithCustomerKv(KaCondimentDto customer);

        public abstract override void CreateOrUpdateKvItem(KaCondimentDto customer);
    }
}
