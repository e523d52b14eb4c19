/*
 * Carries the result of a photo operation: name, key, full and relative locations, optional Base64
 * image content, and a separate URL for the resized photo.
 */
namespace LanvoBex.Mobile.Data.Models.File
{
    /// <summary>
    /// 照片结果返回
    /// </summary>
    public class PhotoResultDto
    {
        public string PhotoName { get; set; }
        public string PhotoFullUrl { get; set; }
        public string PhotoKey { get; set; }
        public string ImageBase64 { get; set; }


        public string FullUrl { get; set; }
        public string RelativePath { get; set; }
        /// <summary>
        /// 压缩照片路径
        /// </summary>
        public string ResizeFullUrl { get; set; }
    }
}
