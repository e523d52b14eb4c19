/*
 * Converts between location types. A condition becomes a one-shot, high-accuracy request that also
 * asks for an address, and a location result becomes an AddressInfo holding its coordinates and
 * address.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.JsBridge;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class LocationExtension
    {
        public static LocationOption ToOption(this LocationCondition condition)
        {
            // Every call returns the same settings, whatever the condition holds.
            return new LocationOption()
            {
                Mode = LocationMode.HighAccuracy,
                IsLocationOnce = true,
                IsNeedAddress = true,
            };
        }

        public static AddressInfo ToAddressInfo(this AMapLocationInfo locationInfo)
        {
            if (locationInfo != null)
            {
                return new AddressInfo()
                {
                    Latitude = locationInfo.Latitude,
                    Longitude = locationInfo.Longitude,
                    Address = locationInfo.Address,
                };
            }
            // A null location gives null.
            return null;
        }
    }
}
