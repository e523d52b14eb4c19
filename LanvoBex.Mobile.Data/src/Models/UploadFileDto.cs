/*
 * Upload request with a base64 image, file name, URL, content type and type; the derived
 * WebUploadFileParm adds remote, module and resize settings.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class UploadFileDto
    {
        public string Base64Img { get; set; }

        public string FileName { get; set; }

        public string Url { get; set; }
        public string ContentType { get; set; }
        public string Type { get; set; }
    }

    public class WebUploadFileParm : UploadFileDto
    {
        public bool Remote { get; set; }
        /// <summary>
        /// Module starts as an empty string rather than null.
        /// </summary>
        public string Module { get; set; } = "";
        public int ResizeWidth { get; set; } = 0;
        public int ResizeHeight { get; set; } = 0;
    }
}
