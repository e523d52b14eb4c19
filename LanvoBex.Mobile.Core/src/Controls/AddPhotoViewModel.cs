using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Photo row of a list form: the photo view model of PhotoViewModel as a list item. A required
    /// row needs at least one photo.
    /// </summary>
    public abstract class AddPhotoViewModel<Remote> : PhotoViewModel<Remote>, IListItemControl
    {
        public bool MustInput { get; set; }

        public virtual bool ShowTitle => false;

        public ItemControlType ItemType => ItemControlType.AddPhoto;

        public virtual bool CheckFilled()
        {
            return !MustInput || PhotoItems.Count > 0;
        }

        public virtual string MustInputMessage => Resource.AtLeastOnePhoto;
    }
}
