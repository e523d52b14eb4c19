/*
 * Photo entry used in SignDto's lists, carrying ids, path and URL, a file name, base64 image text
 * and a remark; it does not implement IPhoto.
 */
namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignPhotoDto
    {
        public long MobileVisitSignInId { get; set; }
        public long CustId { get; set; }
        public long EmpId { get; set; }
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public string FileName { get; set; }
        public string ImageBase64 { get; set; }
        public string Remark { get; set; }
    }
}
