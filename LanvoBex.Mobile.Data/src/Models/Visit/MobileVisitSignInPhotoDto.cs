/*
 * One sign-in or sign-out photo row linked by MobileVisitSignInId, with customer and employee ids,
 * path and URL, an IsDelete flag, remarks, next-visit text and an integer VisitType.
 */
namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class MobileVisitSignInPhotoDto
    {

        public long Id { get; set; }

        public long MobileVisitSignInId { get; set; }
        public long CustId { get; set; }
        public long EmpId { get; set; }
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public bool IsDelete { get; set; }
        public string SignOutRemark { get; set; }
        public string NextVisitInform { get; set; }
        public int VisitType { get; set; }
    }
}
