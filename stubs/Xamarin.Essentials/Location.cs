// Stand-in for Xamarin.Essentials (Location, Geolocation): great-circle distances; the device position
// comes from LANVOBEX_LOCATION ("lat,lng"), else a fixed default point.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers,
        Miles
    }

    public class Location
    {
        const double EarthRadiusKm = 6371.0;
        const double KmPerMile = 1.609344;

        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Accuracy { get; set; }
        public DateTimeOffset Timestamp { get; set; }

        public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units) =>
            CalculateDistance(locationStart.Latitude, locationStart.Longitude, locationEnd.Latitude, locationEnd.Longitude, units);

        /// <summary>Haversine distance on a sphere of the earth's mean radius.</summary>
        public static double CalculateDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, DistanceUnits units)
        {
            static double Rad(double deg) => deg * Math.PI / 180.0;
            var dLat = Rad(latitudeEnd - latitudeStart);
            var dLng = Rad(longitudeEnd - longitudeStart);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(Rad(latitudeStart)) * Math.Cos(Rad(latitudeEnd)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            var km = EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return units == DistanceUnits.Miles ? km / KmPerMile : km;
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "Latitude: {0}, Longitude: {1}", Latitude, Longitude);
    }

    public static class LocationExtensions
    {
        public static double CalculateDistance(this Location locationStart, Location locationEnd, DistanceUnits units) =>
            Location.CalculateDistance(locationStart, locationEnd, units);
    }

    public static class Geolocation
    {
        /// <summary>Used when LANVOBEX_LOCATION is not set.</summary>
        const double DefaultLatitude = 31.2304, DefaultLongitude = 121.4737;

        static Location Current()
        {
            var setting = Environment.GetEnvironmentVariable("LANVOBEX_LOCATION");
            if (!string.IsNullOrWhiteSpace(setting))
            {
                var parts = setting.Split(',');
                if (parts.Length == 2 &&
                    double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) &&
                    double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                    return new Location(lat, lng);
            }
            return new Location(DefaultLatitude, DefaultLongitude);
        }

        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Current());

        public static Task<Location> GetLocationAsync() => Task.FromResult(Current());
    }
}
