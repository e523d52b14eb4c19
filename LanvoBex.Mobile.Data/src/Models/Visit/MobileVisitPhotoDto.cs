/*
 * Photo attached to a visit, holding its id, the visit id, path and URL, an integer VisitType and
 * a remark.
 */
namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class MobileVisitPhotoDto
    {
        public long Id { get; set; }

        public long VisitId { get; set; }
        public string PhotoPath { get; set; }

        public string PhotoPathUrl { get; set; }

        public int VisitType { get; set; }

        public string Remark { get; set; }
    }
}
