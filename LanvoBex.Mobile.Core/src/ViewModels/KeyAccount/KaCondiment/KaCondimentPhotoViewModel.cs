/*
 * Specializes the generic photo view model for SalesStorePhoto records. Each upload result becomes
 * a record that keeps the relative path, used for remote deletion, and the full URL, used for
 * display. The constructor turns Location on, and TakeWaterPhotoCommand opens the camera with
 * watermark text.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.KeyAccount;
namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    public class KaCondimentPhotoViewModel : PhotoViewModel<SalesStorePhoto>
    {
        public KaCondimentPhotoViewModel()
        {
            Location = true;
        }
        protected override SalesStorePhoto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new SalesStorePhoto
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
            };
        }

        protected override string GetRemoteDeletePath(SalesStorePhoto remote)
        {
            return remote.PhotoPath;
        }

        protected override string GetRemoteShowPath(SalesStorePhoto remote)
        {
            return remote.PhotoPathUrl;
        }
        public string CustomerName { get; set; }

        #region Command

        public ICommand TakeWaterPhotoCommand
        {
            get => new Xamarin.Forms.Command(() =>
            {
                PhotoOption option = new PhotoOption
                {
                    PhotoSource = PhotoSource.FromCamera,
                    WaterContents = () => new[] { CurrentName, CustomerName, "销量照片" }
                };
                TakePhotoCommand.Execute(option);
            });
        }
        #endregion
    }
}
