using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;

namespace LanvoBex.Mobile.Service.Core
{
    /// <summary>
    /// Online file service: files go to the file API as multipart parts.
    /// </summary>
    public class FileService : BaseApiService<IFileApi>, IFileService
    {
        public virtual async Task<CustomerImageResultDto> UploadImages(string filePath, string fileName, bool offline = false, string module = null, string description = null, bool autoUpload = false, int width = 0, int height = 0)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return await UploadImages(stream, fileName, offline, module, description, autoUpload, width, height);
            }
        }

        public virtual async Task<CustomerImageResultDto> UploadImages(Stream stream, string fileName, bool offline = false, string module = null, string description = null, bool autoUpload = false, int width = 0, int height = 0)
        {
            var response = await Client.UploadImages(new StreamPart(stream, fileName, "image/jpeg"), width, height);
            return HandleResponse(response);
        }

        public virtual async Task<FileUploadResultDto> UploadFile(string filePath, string fileName, string contentType, System.Action<float> progress = null, CancellationToken cancellationToken = default)
        {
            using (var stream = File.OpenRead(filePath))
            {
                var response = await Client.UploadFile(contentType, new StreamPart(stream, fileName, contentType), cancellationToken);
                var result = HandleResponse(response);
                progress?.Invoke(1f);
                return result;
            }
        }

        public virtual async Task<object> DeleteImage(CustomerImageParam file, bool offline = false)
        {
            var response = await Client.DeleteImage(file);
            return HandleResponse(response);
        }

        public virtual async Task<OcRUploadResultDto> GetUploadImagesOcrResult(string filePath, string fileName, string type, CancellationToken cancellationToken = default)
        {
            using (var stream = File.OpenRead(filePath))
            {
                var response = await Client.GetUploadImagesOcrResult(type, new StreamPart(stream, fileName, "image/jpeg"), cancellationToken);
                return HandleResponse(response);
            }
        }
    }
}
