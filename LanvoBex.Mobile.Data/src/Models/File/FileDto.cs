/*
 * Describes an attachment by its URL, file name, content type and extension, with no behavior.
 */
namespace LanvoBex.Mobile.Data.Models.File
{
    /// <summary>
    /// 附件对象
    /// </summary>
    public class FileDto
    {
        public string Url { get ; set ; }
        public string FileName { get ; set ; }
        public string ContentType { get; set; }
        public  string Ext { get; set; }
    }
}
