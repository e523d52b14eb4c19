/*
 * A CustomerKvDto editor row whose ItemType reports InputVerticalEditor in place of the base
 * InputEditor tag.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    using LanvoBex.Mobile.Core.Views.Kv.AddKv;

    public abstract class AddKvInputVerticalEditorItem : AddKvInputEditorItem
    {
        public AddKvInputVerticalEditorItem(string tip) : base(tip)
        {
        }

        public override AddKvItemType ItemType => AddKvItemType.InputVerticalEditor;
    }
}
