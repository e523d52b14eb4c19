/*
 * Keeps a customer's photos for editing. It fills itself from the customer's existing remote
 * photos, and on save it uploads each local photo and writes the whole list back onto the customer
 * record. IsRemotePath separates uploaded photos from local ones, and each uploaded photo carries
 * its CustomerPhotoDto in RemotePhotoExtra.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Resource = LanvoBex.Mobile.Core.Localizations.Resource;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{ 
    /// <summary>
    /// 进店拍摄要求
    /// </summary>
    public class PhotoItems : ObservableRangeCollection<ShowPhoto>,IKvGenerateItem<KaCondimentDto>,ICreateOrUpdateTaskItem<KaCondimentDto>
    {
        private IFileService _fileService;

        public PhotoItems()
        {
            _fileService = DependencyService.Get<IFileService>();
        }
        
        public string CheckErrorMessage
        {
            get => Resource.AtLeastOnePhoto;
        }

        /// <summary>
        /// Appends without clearing, so calling it twice adds each photo twice. A null record or
        /// null photo list adds nothing.
        /// </summary>
        public void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            customerKv?.KACustomerPhotoDtos?.ForEach(photo =>
            {
                Add(new ShowPhoto()
                {
                    PhotoId = photo.Id,PhotoPath = photo.PhotoPathUrl,IsRemotePath = true,RemotePhotoExtra = photo
                });
            });
        }

        public bool CheckInput()
        {
            return true;
        }

        /// <summary>
        /// Uploads run one at a time in collection order. If one throws, photos uploaded earlier
        /// stay marked remote and the customer's list is not replaced.
        /// </summary>
        public async Task CreateOrUpdateCustomerTaskAsync(KaCondimentDto customer)
        {
            foreach (var photo in this)
            {
                if (!photo.IsRemotePath)
                {
                    FileInfo fileInfo = new FileInfo(photo.PhotoPath);
                    var photoPath = await _fileService.UploadImages(photo.PhotoPath, fileInfo.Name, false);
                    // Marking the photo remote means a retry after a later failure will not upload
                    // it again.
                    photo.IsRemotePath = true;
                    photo.RemotePhotoExtra = new CustomerPhotoDto
                    {
                        PhotoPath = photoPath.RelativePath,PhotoPathUrl = photoPath.FullUrl,PhotoTypeId = 1
                    };
                }
            }

            // Replaces the customer's list with every item's record in collection order, including
            // photos loaded as remote.
            customer.KACustomerPhotoDtos = this.Select(item => item.RemotePhotoExtra).ToList();
        }

        /// <summary>
        /// Does nothing; photo data is written to the customer in CreateOrUpdateCustomerTaskAsync.
        /// </summary>
        public void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
        }
    }
}
