/*
 * Adapts the generic photo view model to customer photos. Uploads become CustomerPhotoDto entries
 * tied to CustId, removal uses the relative path, and display uses the full URL.
 * SetFromSubsidiaryCustomer preloads the photos already stored on a commerce customer record.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce
{
    public class CommerceCustomerPhotoViewModel : PhotoViewModel<CustomerPhotoDto>
    {
        public long? CustId { get; set; }

        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            // A null CustId is stored as 0, and PhotoTypeId is set to 1 for every upload.
            return new CustomerPhotoDto
            {
                CustId = CustId ?? default,
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
                PhotoTypeId = 1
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


        public void SetFromSubsidiaryCustomer(CommerceCustomerDto customer)
        {
            AddPhotoFromItem(customer?.KACustomerPhotoDtos);
        }
    }
}
