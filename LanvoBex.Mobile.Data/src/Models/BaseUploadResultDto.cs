/*
 * Describes an uploaded file: its name, integer size, extension, relative and full paths, and full
 * and resized URLs.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class BaseUploadResultDto
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public string ExtensionName { get; set; }
        public string RelativePath { get; set; }
        public string FullPath { get; set; }
        public string FullUrl { get; set; }
        public string ResizeFullUrl { get; set; }
    }
}
