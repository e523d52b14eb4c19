/*
 * Declares the managed view of a Java location callback, through which a Java caller passes each
 * new AMapLocation to OnLocationChanged.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Location;

namespace Com.Amap.Api.Location;

[Register("com/amap/api/location/AMapLocationListener", "", "Com.Amap.Api.Location.IAMapLocationListenerInvoker")]
public interface IAMapLocationListener : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// The parameter is declared nullable, so an implementation has to handle a null location.
    /// </summary>
    [Register("onLocationChanged", "(Lcom/amap/api/location/AMapLocation;)V", "GetOnLocationChanged_Lcom_amap_api_location_AMapLocation_Handler:Com.Amap.Api.Location.IAMapLocationListenerInvoker, MapBinding")]
    void OnLocationChanged(AMapLocation? location);
}
