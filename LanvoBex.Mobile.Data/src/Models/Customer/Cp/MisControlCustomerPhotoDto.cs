/*
 * Links one photo, by key, type and URL, to its map customer through AmapCustId.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlCustomerPhotoDto
    {
        public long AmapCustId { get; set; }

        public string PhotoKey { get; set; }
        public Enums.MisControlCustPhotoType PhotoType { get; set; }
        public string PhotoUrl { get; set; }
    }
}
