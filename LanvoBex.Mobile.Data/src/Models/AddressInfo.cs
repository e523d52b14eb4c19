/*
 * Plain holder for a coordinate pair and an address text.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class AddressInfo
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Address { get; set; }
    }
}
