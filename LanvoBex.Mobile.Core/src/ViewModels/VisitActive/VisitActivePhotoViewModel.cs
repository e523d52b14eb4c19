/*
 * Photo list view model for visit and activity records, built on OptionPhotoViewModel. An upload
 * result becomes a VisitOrActivePhoto holding the relative path and the full URL, and the full URL
 * serves both for showing and for deleting a remote photo. The constructor turns Location on.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class VisitActivePhotoViewModel :OptionPhotoViewModel<VisitOrActivePhoto>
    {
        public VisitActivePhotoViewModel()
        {
            this.Location = true;
        }

        protected override VisitOrActivePhoto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new VisitOrActivePhoto
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
            };
        }

        protected override string GetRemoteDeletePath(VisitOrActivePhoto remote)
        {
            return remote.PhotoPathUrl;
        }

        protected override string GetRemoteShowPath(VisitOrActivePhoto remote)
        {
            return remote.PhotoPathUrl;
        }
    }
}
