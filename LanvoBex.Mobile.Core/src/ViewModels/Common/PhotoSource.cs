/*
 * Where a photo comes from: the camera, the gallery, or the user's choice.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public enum PhotoSource
    {
        FromCamera = 0,

        FromGallery = 1,

        UserSelect = 2,
    }
}
