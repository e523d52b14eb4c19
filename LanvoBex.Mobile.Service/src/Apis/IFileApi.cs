/*
 * Declares Refit endpoints for file handling: multipart uploads of images, typed files and images
 * sent for OCR, plus a DELETE that removes an image described in the request body.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Each multipart method sends its StreamPart under the fixed boundary given in its attribute.
    /// String path values such as type are inserted into the route by name. UploadImages sends
    /// width and height as query values that are 0 when the caller leaves them out. UploadImages
    /// and DeleteImage take no cancellation token, so a caller cannot cancel those calls.
    /// </summary>
    public interface IFileApi
    {
        /// <summary>
        /// 图片上传接口
        /// </summary>
        /// <param name="file"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        [Post("/mobile/api/importexport/file/upload/image")]
        [Multipart("----MyGreatBoundary")]
        Task<ApiResponse<CustomerImageResultDto>> UploadImages(StreamPart file, [Query] int width = 0, [Query] int height = 0);
        /// <summary>
        /// 文件上传接口
        /// </summary>
        /// <param name="file"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/importexport/file/upload/{type}")]
        [Multipart("----MyGreatBoundary")]
        Task<ApiResponse<FileUploadResultDto>> UploadFile(string type, StreamPart file, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 删除原图片
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        [Delete("/mobile/api/importexport/file")]
        Task<ApiResponse<object>> DeleteImage([Body] CustomerImageParam file);

        /// <summary>
        /// 图片识别OCR
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ocr/{type}")]
        [Multipart("----MyGreatBoundary")]
        Task<ApiResponse<OcRUploadResultDto>> GetUploadImagesOcrResult(string type, StreamPart file, CancellationToken cancellationToken = default(CancellationToken));

    }
}
