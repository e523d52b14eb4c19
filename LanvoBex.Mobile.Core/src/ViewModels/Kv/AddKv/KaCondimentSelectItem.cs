/*
 * Fixes the select row to KaCondimentDto; subclasses supply the commands and the DTO methods.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
    using Xamarin.Forms;

    public abstract class KaCondimentSelectItem : AbstractSelectItem<KaCondimentDto>
    {
        internal KaCondimentSelectItem(string tip) : base(tip) { }
    }
}
