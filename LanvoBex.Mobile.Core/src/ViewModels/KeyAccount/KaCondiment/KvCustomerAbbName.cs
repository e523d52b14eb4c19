/*
 * Binds the customer abbreviation entry to ShortName of a KaCondimentDto: refilling copies
 * ShortName into Content, and saving copies Content back.
 */
namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
    using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
    using LanvoBex.Mobile.Core.Localizations;

    public class KvCustomerAbbName : KaCondimentInputEntryItem
    {
        public KvCustomerAbbName() : base(Resource.Customer_Abb)
        {
            this.MustInput = false;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            // A null DTO sets Content to null, clearing it.
            Content = customerKv?.ShortName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // customerKv must be non-null here, unlike in the refill method.
            customerKv.ShortName = Content;
        }
    }
}
