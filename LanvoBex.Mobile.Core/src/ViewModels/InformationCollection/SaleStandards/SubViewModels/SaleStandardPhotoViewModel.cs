/*
 * Adapts the generic photo view model to sale standard photos, passing the host's lifetime subject
 * and true to the base. Upload results are mapped to photo DTOs whose URL serves both for showing
 * and for deleting.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class SaleStandardPhotoViewModel : PhotoViewModel<SaleStandardPhotoDto>
    {
        private readonly FillSalesStandardMainViewModel _host;

        public SaleStandardPhotoViewModel(FillSalesStandardMainViewModel host)
            : base(host._lifeSubject, true)
        {
            this._host = host;
        }

        /// <summary>
        /// Keeps both the key and the full URL from the upload result, but later show and delete
        /// use only the URL.
        /// </summary>
        protected override SaleStandardPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new SaleStandardPhotoDto
            {
                PhotoKey = uploadResult.PhotoKey,
                PhotoUrl = uploadResult.FullUrl
            };
        }

        protected override string GetRemoteDeletePath(SaleStandardPhotoDto remote)
        {
            return remote.PhotoUrl;
        }

        protected override string GetRemoteShowPath(SaleStandardPhotoDto remote)
        {
            return remote.PhotoUrl;
        }

        public Task UploadPhotosAsync()
        {
            return UploadAllImage();
        }

        /// <summary>
        /// A new command is built on each read. The watermark text is read from the host when the
        /// photo is taken, not when the command is made, and location display is turned on.
        /// </summary>
        public ICommand PhotoCommand => new Command(() =>
        {
            TakePhotoCommand.Execute(new PhotoOption
            {
                WaterContents = () => _host.WarterContent.ToArray(),
                isShowLatitudeAndLongitude = true
            });
        });
    }
}
