/*
 * Supplies the customer-specific parts of the photo view model. An uploaded image becomes a
 * CustomerPhotoDto with photo type 1, the relative PhotoPath is used for a remote delete, and the
 * full PhotoPathUrl is used for display.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class CustomerPhotoViewModel : OptionPhotoViewModel<CustomerPhotoDto>
    {
        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CustomerPhotoDto
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
                PhotoTypeId = 1,
            };
        }

        protected override string GetRemoteDeletePath(CustomerPhotoDto remote)
        {
            return remote.PhotoPath;
        }

        protected override string GetRemoteShowPath(CustomerPhotoDto remote)
        {
            return remote.PhotoPathUrl;
        }
    }
}
