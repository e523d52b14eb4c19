// Stand-in only (the SDK has no such class: on a phone the position comes from the device's sensors and the address
// from the AMap server): where this device is - LANVOBEX_LOCATION ("lat,lng", else the same fixed point as
// Xamarin.Essentials' Geolocation stand-in) - and its address there - LANVOBEX_ADDRESS ("province,city,district,street"
// with the trailing parts optional, e.g. "江苏省,南京市,玄武区,珠江路88号"). The location client (stubs/AMap.Location)
// and the geocoder answer from it.
using System;
using System.Globalization;
using System.Linq;
using Com.Amap.Api.Services.Geocoder;

namespace Com.Amap.Api.Services.Core
{
    public static class Device
    {
        private const double DefaultLatitude = 31.2304, DefaultLongitude = 121.4737;

        public static LatLonPoint Position()
        {
            var parts = (Environment.GetEnvironmentVariable("LANVOBEX_LOCATION") ?? "").Split(',');
            if (parts.Length == 2 &&
                double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) &&
                double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                return new LatLonPoint(lat, lng);
            return new LatLonPoint(DefaultLatitude, DefaultLongitude);
        }

        /// <summary>The address set for the device's position, or null when none is set.</summary>
        internal static RegeocodeAddress Address()
        {
            var setting = Environment.GetEnvironmentVariable("LANVOBEX_ADDRESS");
            if (string.IsNullOrWhiteSpace(setting)) return null;
            var parts = setting.Split(',').Select(p => p.Trim()).Concat(Enumerable.Repeat("", 4)).ToArray();
            return Format(parts[0], parts[1], parts[2], parts[3]);
        }

        /// <summary>An address from its parts; the formatted address names a city only where it is not the province
        /// (as for 上海市).</summary>
        internal static RegeocodeAddress Format(string province, string city, string district, string street) =>
            new RegeocodeAddress
            {
                Province = province ?? "",
                City = city ?? "",
                District = district ?? "",
                StreetNumber = new StreetNumber { Street = street ?? "" },
                FormatAddress = province + (city == province ? "" : city) + district + street
            };
    }
}
