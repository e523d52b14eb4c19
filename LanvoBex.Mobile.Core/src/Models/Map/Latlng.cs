/*
 * Holds one latitude and longitude pair as doubles, set by the constructor and still writable
 * afterwards.
 */
namespace LanvoBex.Mobile.Core.Models.Map
{
    public class Latlng
    {
        public double Latitude { get; set; }
        public double Longtitude { get; set; }
        public Latlng(double lat, double lng)
        {
            Latitude = lat;
            Longtitude = lng;
        }
    }


}
