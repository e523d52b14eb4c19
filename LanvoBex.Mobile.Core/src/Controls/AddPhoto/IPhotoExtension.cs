/*
 * Tags photo grid items as either the add button or a shown photo.
 */
namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    public enum LayoutItemType
    {
        AddPhoto,
        ShowPhoto
    }

    public interface IPhotoExtension
    {
        LayoutItemType ItemType { get; }
    }
}
