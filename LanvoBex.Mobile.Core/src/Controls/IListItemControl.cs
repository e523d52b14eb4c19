/*
 * Form list rows report their kind, whether they are filled in, and the message shown when a
 * required row is empty.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    public interface IListItemControl
    {
        ItemControlType ItemType { get; }

        bool CheckFilled();

        string MustInputMessage { get; }
    }

    public enum ItemControlType
    {
        TribleSection,
        DoubleSection,
        Selector,
        InputEntry,
        InputEditor,
        AddPhoto,
        Divider,
        MultiSections
    }
}
