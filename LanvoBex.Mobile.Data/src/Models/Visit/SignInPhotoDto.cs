/*
 * Sign-in photo implementing IPhoto, with an optional constructor that takes customer id, employee
 * id and path. PhotoUrl is a read-only alias of PhotoPathUrl. Newtonsoft leaves PhotoPathUrl out
 * of JSON output while it holds its default value, null.
 */
using LanvoBex.Mobile.Data.Models.Local;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignInPhotoDto : IPhoto
    {
        public SignInPhotoDto()
        {

        }

        public SignInPhotoDto(long custId, long empId, string photoPath)
        {
            CustId = custId;
            EmpId = empId;
            PhotoPath = photoPath;
        }

        public long MobileVisitSignInId { get; set; }
        public long CustId { get; set; }
        public long EmpId { get; set; }
        public string PhotoPath { get; set; }
        [JsonProperty(DefaultValueHandling= Newtonsoft.Json.DefaultValueHandling.Ignore)]
        public string PhotoPathUrl { get; set; }
        public bool IsDelete { get; set; }
        public string Remark { get; set; }

        public string PhotoKey { get; set; }
        public string PhotoUrl { get=> PhotoPathUrl; }
    }
}
