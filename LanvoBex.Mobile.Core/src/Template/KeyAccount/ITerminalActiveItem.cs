/*
 * Pairs an item-kind enum with a contract for terminal items that report which of the three kinds
 * they are.
 */
namespace LanvoBex.Mobile.Core.Template.KeyAccount
{
    public enum ITerminalItemType
    {
        Header = 0,
        InputItem = 1,
        Divider = 2,
    }

    public interface ITerminalActiveItem
    {
        ITerminalItemType ItemType { get; }
    }
}
