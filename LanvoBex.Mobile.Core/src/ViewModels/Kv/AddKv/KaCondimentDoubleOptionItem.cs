/*
 * Fixes the two-option row to KaCondimentDto; subclasses supply the check commands, the check
 * states and the DTO methods.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
    using Xamarin.Forms;

    /// <summary>
    /// 双选二级内容
    /// </summary>
    public abstract class KaCondimentDoubleOptionItem : AbtractDoubleOptionItem<KaCondimentDto>
    {
        internal KaCondimentDoubleOptionItem(string tip) : base(tip) { }
    }
}
