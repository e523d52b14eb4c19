/*
 * Base for layout entries that show a picture: the item type is always ShowPhoto, and each
 * subclass supplies PhotoPath.
 */
using LanvoBex.Mobile;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    public abstract class ShowPhotoItem : NotificationObject, IPhotoExtension
    {
        public LayoutItemType ItemType { get => LayoutItemType.ShowPhoto; }

        public abstract string PhotoPath { get; set; }
    }
}
