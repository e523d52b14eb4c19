/*
 * One customer photo implementing IPhoto. It ties a photo type and key to a customer id and
 * carries URL, path, file name and optional Base64 image content.
 */
using LanvoBex.Mobile.Data.Models.Local;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerPhotoDto : IPhoto
    {
        public long Id { get; set; }

        public long CustId { get; set; }

        public int PhotoTypeId { get; set; }

        public string PhotoKey { get; set; }

        public string KeySrcType { get; set; }

        public string PhotoUrl { get; set; }

        public string PhotoName { get; set; }

        public string PhotoPath { get; set; }

        public string PhotoPathUrl { get; set; }

        public string FileName { get; set; }

        public string ImageBase64 { get; set; }
    }
}
