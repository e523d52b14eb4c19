/*
 * Adapts the generic photo view model to subsidiary customer photos held as CustomerPhotoDto. It
 * turns upload results into DTOs tied to CustId, deletes remote photos by their stored path and
 * shows them by their full URL. It also loads the photos a subsidiary customer already has. Taking
 * a photo adds watermark text that depends on IsUpdate and CurrentName.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class SusidiaryCustomerPhotoViewModel: PhotoViewModel<CustomerPhotoDto>
    {
        public long? CustId { get; set; }
        public bool IsUpdate { get; set; }
        public SusidiaryCustomerPhotoViewModel(bool isUpdate)
        {
            IsUpdate = isUpdate;
        }

        /// <summary>
        /// A missing CustId is stored as 0, and new photos always get type 1.
        /// </summary>
        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CustomerPhotoDto()
            {
                CustId = CustId.GetValueOrDefault(),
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

        public void SetFromSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            // A null customer passes null on to AddPhotoFromItem.
            AddPhotoFromItem(customer?.CustomerPhotos);
        }

        public override ICommand TakePhotoCommand
        {
            get
            {
                return new Command(() =>
                {
                    // The watermark text is fixed when the command runs, and the option's delegate
                    // returns that same array.
                    var watermarkeContent = new[] { IsUpdate ? "更新门头照" : "新增门店", CurrentName };
                    base.TakePhotoCommand.Execute(new PhotoOption() { WaterContents = () => watermarkeContent });
                });
            }
        }
    }
}
