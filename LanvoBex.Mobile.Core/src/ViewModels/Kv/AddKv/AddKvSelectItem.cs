namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Data.Models.Kv;
    using Xamarin.Forms;

    /// <summary>
    /// Select field bound to a CustomerKvDto.
    /// </summary>
    public abstract class AddKvSelectItem : AbstractSelectItem<CustomerKvDto>
    {
        internal AddKvSelectItem(string tip) : base(tip) { }
    }
}
