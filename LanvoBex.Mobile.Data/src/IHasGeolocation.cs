/*
 * Lets a model expose a settable latitude and longitude as doubles.
 */
namespace LanvoBex.Mobile.Data
{
    public interface IHasGeolocation
    {
        double Latitude { get; set; }

        double Longitude { get; set; }
    }
}
