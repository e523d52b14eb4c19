/*
 * Fixes the two-option row to CustomerKvDto; subclasses supply the check commands, the check
 * states and the DTO methods.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.Kv;
    using Xamarin.Forms;

    /// <summary>
    /// 双选二级内容
    /// </summary>
    public abstract class AddKvDoubleOptionItem : AbtractDoubleOptionItem<CustomerKvDto>
    {
        internal AddKvDoubleOptionItem(string tip) : base(tip) { }
    }
}
