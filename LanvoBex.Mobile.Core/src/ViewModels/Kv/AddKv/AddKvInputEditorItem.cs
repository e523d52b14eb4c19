/*
 * Fixes the multi-line input row to CustomerKvDto; subclasses supply the DTO methods and may
 * override the height or the placeholder.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Core.Shared;
    using LanvoBex.Mobile.Core.Views.Kv.AddKv;
    using LanvoBex.Mobile.Data.Models.Kv;

    /// <summary>
    /// 输入框
    /// </summary>
    public abstract class AddKvInputEditorItem : AbstractInputEditorItem<CustomerKvDto>
    {
        internal AddKvInputEditorItem(string tip) : base(tip) { }
    }
}
