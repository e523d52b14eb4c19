/*
 * Overrides the image upload and delete operations of FileService so that they finish without any
 * transfer. UploadImages echoes the given path and name back in a CustomerImageResultDto, and
 * DeleteImage returns an empty object. Both return tasks that are already complete.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Core;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalFileService : FileService
    {
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">文件名</param>
        /// <param name="offline">是否离线</param>
        /// <param name="module">客户模块</param>
        /// <param name="description">描述 例如：离店</param>
        /// <param name="autoUpload"></param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <returns></returns>
        public override Task<CustomerImageResultDto> UploadImages(string filePath, string fileName, bool offline = false, string module = null, string description = null, bool autoUpload = false, int width = 0, int height = 0)
        {
            CustomerImageResultDto result = new CustomerImageResultDto();
            // The file name fills the relative path, photo key and name, while the path fills both
            // FullPath and FullUrl. For example, filePath "/data/a.jpg" with fileName "a.jpg"
            // gives FullUrl "/data/a.jpg".
            result.RelativePath = fileName;
            result.FullPath = filePath;
            result.FullUrl = filePath;
            result.PhotoKey = fileName;
            result.Name = fileName;
            return Task.FromResult(result);
        }

        /// <summary>
        /// Ignores both arguments and reports completion with a new empty object.
        /// </summary>
        public override Task<object> DeleteImage(CustomerImageParam file, bool offline = false)
        {
            return Task.FromResult(new object());
        }
    }
}
