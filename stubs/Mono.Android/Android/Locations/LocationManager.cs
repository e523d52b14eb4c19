// Stand-in for Android.Locations.LocationManager: the device's location service (on: this device always has a
// position, see Xamarin.Essentials' Geolocation stand-in).
namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        internal static LocationManager Instance { get; } = new LocationManager();

        public bool IsLocationEnabled => true;
    }
}
