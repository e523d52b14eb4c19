/*
 * Handles photo capture for potential customers. Upload results become CustomerPhotoDto items with
 * PhotoTypeId 1. Deletion uses the relative path and display uses the full URL. Each new photo
 * gets a two-line watermark chosen by IsUpdate.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    /// <summary>
    /// 潜在客户拍照
    /// </summary>
    public class PotentialCustomerPhotoViewModel : OptionPhotoViewModel<CustomerPhotoDto>
    {
        public PotentialCustomerPhotoViewModel(bool isUpdate)
        {
            this.IsUpdate = isUpdate;
        }

        public bool IsUpdate { get; set; }

        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CustomerPhotoDto()
            {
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

        public override ICommand TakePhotoCommand => new Command(() =>
        {
            // The first line is an update-photo label when IsUpdate is true and a new-store label
            // otherwise, followed by CurrentName. The array is built when the command runs, so
            // CurrentName is read at that moment, and the delegate returns that same array.
            var watermarkeContent = new string[] { this.IsUpdate ? "更新门头照" : "新增门店", this.CurrentName };
            base.TakePhotoCommand.Execute(new PhotoOption()
            {
                WaterContents = () =>
                {
                    return watermarkeContent;
                }
            });
        });
    }

}
