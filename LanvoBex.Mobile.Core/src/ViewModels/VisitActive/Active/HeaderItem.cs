/*
 * A list entry of type Header that carries only the title text fixed at construction.
 */
using LanvoBex.Mobile.Core.Template.KeyAccount;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class HeaderItem : ITerminalActiveItem
    {
        public HeaderItem(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public ITerminalItemType ItemType => ITerminalItemType.Header;
    }
}
