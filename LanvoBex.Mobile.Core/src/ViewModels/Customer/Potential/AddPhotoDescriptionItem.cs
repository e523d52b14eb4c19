/*
 * Display-only photo-description row with no data, so the form never validates or submits it.
 */
using LanvoBex.Mobile.Core.Views.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class AddPhotoDescriptionItem:ICOUPotItem
    {
        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.AddPhotoDescription;
    }
}
