/*
 * Display-only divider row with no data, left out of validation and submission.
 */
using LanvoBex.Mobile.Core.Views.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class DividerItem:ICOUPotItem
    {
        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.Divider;
    }
}
