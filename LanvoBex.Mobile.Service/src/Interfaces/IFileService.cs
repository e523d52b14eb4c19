using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Contract for image and file transfer. The two UploadImages overloads share the same options
    /// and differ only in taking a file path or an open stream. Width and height default to zero,
    /// and offline and autoUpload default to false. UploadFile reports progress as a float through
    /// an optional callback that may be null, and can be cancelled through its token. DeleteImage
    /// takes the same offline flag as the uploads and returns a bare object.
    /// GetUploadImagesOcrResult sends a file with a document type string and returns the
    /// recognition result.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Upload image.
        /// </summary>
        /// <param name="filePath">File full path.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="offline">Indicates whether the upload is offline way.</param>
        /// <param name="module">Customer module.</param>
        /// <param name="description">Content description.</param>
        /// <param name="autoUpload">Indicates whether the upload is auto operation.</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        Task<CustomerImageResultDto> UploadImages(string filePath, string fileName, bool offline = false, string module = null, string description = null,
            bool autoUpload = false, int width = 0, int height = 0);

        /// <summary>
        /// Upload image.
        /// </summary>
        /// <param name="stream">File stream.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="offline">Indicates whether the upload is offline way.</param>
        /// <param name="module">Customer module.</param>
        /// <param name="description">Content description.</param>
        /// <param name="autoUpload">Indicates whether the upload is auto operation.</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        Task<CustomerImageResultDto> UploadImages(Stream stream, string fileName, bool offline = false, string module = null, string description = null,
            bool autoUpload = false, int width = 0, int height = 0);

        /// <summary>
        /// Upload file.
        /// </summary>
        /// <param name="filePath">File full path.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="contentType">File stream type.</param>
        /// <param name="progress">Upload file progress callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<FileUploadResultDto> UploadFile(string filePath, string fileName, string contentType, System.Action<float> progress = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete image.
        /// </summary>
        /// <param name="file">Image info.</param>
        /// <param name="offline">Indicates whether the upload is offline way.</param>
        Task<object> DeleteImage(CustomerImageParam file, bool offline = false);

        /// <summary>
        /// Get ocr result.
        /// </summary>
        /// <param name="filePath">File full path.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="type">Document type recognized</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<OcRUploadResultDto> GetUploadImagesOcrResult(string filePath, string fileName, string type,
            CancellationToken cancellationToken = default);
    }
}
