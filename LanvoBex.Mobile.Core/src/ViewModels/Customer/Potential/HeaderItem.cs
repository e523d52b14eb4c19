/*
 * Section header row that only shows a title fixed at construction; it takes no part in validation
 * or submission.
 */
using LanvoBex.Mobile.Core.Views.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class HeaderItem : ICOUPotItem
    {
        public HeaderItem(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.Header;
    }
}
