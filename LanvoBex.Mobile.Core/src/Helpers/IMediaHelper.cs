/*
 * Platform media helper giving the photo directory and saving files to the gallery.
 */
namespace LanvoBex.Mobile.Core.Helpers
{
    public interface IMediaHelper
    {
        string GetPhotoDirectory();

        void SaveToGallery(string filePath);
    }
}
