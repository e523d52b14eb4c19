/*
 * Maps CommonPhotoDto fields onto the photo hooks of OptionPhotoViewModel. Deletion uses the
 * stored relative PhotoPath, and display uses the full PhotoPathUrl.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class CommonPhotoViewModel<Photo> : OptionPhotoViewModel<Photo> where Photo : CommonPhotoDto
    {
        protected override string GetRemoteDeletePath(Photo remote)
        {
            return remote.PhotoPath;
        }

        protected override string GetRemoteShowPath(Photo remote)
        {
            return remote.PhotoPathUrl;
        }
    }

    public class CommonPhotoViewModel : CommonPhotoViewModel<CommonPhotoDto>
    {
        /// <summary>
        /// Turns an upload result into a dto. RelativePath becomes the delete path, FullUrl becomes
        /// the display path, and PhotoKey is carried over.
        /// </summary>
        protected override CommonPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CommonPhotoDto
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
                PhotoKey = uploadResult.PhotoKey
            };
        }
    }
}
