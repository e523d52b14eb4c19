/*
 * Plain photo record with a path, its URL and a key.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class CommonPhotoDto
    {
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public string PhotoKey { get; set; }
    }
}
