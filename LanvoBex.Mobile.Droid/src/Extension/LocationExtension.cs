/*
 * Maps AMap location SDK results into the app's shared location models. A native fix is copied
 * field by field into an AMapLocationInfo, and reverse-geocode addresses become RegeoCodeAddress.
 * Native numeric error codes collapse into the app's coarser enums. In each mapping only code 0
 * counts as success, and every other code becomes a generic error.
 */
using Android.Locations;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class LocationExtension
    {
        /// <summary>
        /// Runs synchronously despite the async signature: every field is assigned before the
        /// returned task completes.
        /// </summary>
        public static async Task ApplyFromNativeLocationAsync(this AMapLocationInfo locationInfo, Com.Amap.Api.Location.AMapLocation? nativeLocation,bool needRegeocode, CancellationToken cancellationToken = default)
        {
            if (nativeLocation != null)
            {
                locationInfo.Latitude = nativeLocation.Latitude;
                locationInfo.Longitude = nativeLocation.Longitude;
                locationInfo.Province = nativeLocation.Province;
                locationInfo.City = nativeLocation.City;
                locationInfo.District = nativeLocation.District;
                locationInfo.Street = nativeLocation.Street;
                locationInfo.Address = nativeLocation.Address;
                locationInfo.Error = nativeLocation.ErrorInfo;
                locationInfo.PoiName = nativeLocation.PoiName;
                // Title reuses the POI name, and Town is reset to an empty string on every copy
                // from a native fix.
                locationInfo.Title = nativeLocation.PoiName;
                locationInfo.StreetNumber = nativeLocation.StreetNum;
                locationInfo.Town = "";
                // Both the collapsed app code and the raw native code are kept, so callers can
                // still tell native failures apart.
                locationInfo.ErrorCode = ConvertErrorCodeWithNativeErrorCode(nativeLocation);
                locationInfo.NativeErrorCode = nativeLocation.ErrorCode;
                locationInfo.LocationDetail = nativeLocation.LocationDetail;
                return;
            }
            // With no native fix only ErrorCode changes; coordinates and address fields keep
            // whatever values the object already had.
            locationInfo.ErrorCode = LocationErrorCode.NativeLocationNull;    
        }

        /// <summary>
        /// 0 maps to Success, and every other native code, including 4, maps to OtherError.
        /// </summary>
        private static LocationErrorCode ConvertErrorCodeWithNativeErrorCode(Com.Amap.Api.Location.AMapLocation nativeLocation)
        {
            return nativeLocation.ErrorCode switch
            {
                0 => LocationErrorCode.Success,
                4 => LocationErrorCode.OtherError,
                _ => LocationErrorCode.OtherError
            };
        }

        /// <summary>
        /// The formatted address becomes Address, and ErrorCode is always set to Success.
        /// </summary>
        public static RegeoCodeAddress ToRegeoCodeAddress(this Com.Amap.Api.Services.Geocoder.RegeocodeAddress self)
        {
            return new RegeoCodeAddress()
            {
                Address = self.FormatAddress,
                Province = self.Province,
                City = self.City,
                District = self.District,
                ErrorCode = SearchErrorCode.Success
            };
        }

        /// <summary>
        /// Only native code 0 becomes Success; all other codes map to Unknown.
        /// </summary>
        public static SearchErrorCode ToErrorCode(this Com.Amap.Api.Services.Core.AMapException exception)
        {
            return exception.ErrorCode switch
            {
                0 => SearchErrorCode.Success,
                4 => SearchErrorCode.Unknown,
                _ => SearchErrorCode.Unknown
            };
        }
    }
}
