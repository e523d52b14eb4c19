/*
 * Uploaded file description like BaseUploadResultDto, but with a long Size, no resized URL, and
 * EmpId and CustId fields.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class FileUploadResultDto
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public string ExtensionName { get; set; }
        public string RelativePath { get; set; }
        public string FullPath { get; set; }
        public string FullUrl { get; set; }
        public long EmpId { get; set; }
        public long CustId { get; set; }
    }
}
