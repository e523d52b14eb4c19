/*
 * Describes, for managed code, a Java geocoding object reached through JNI. Each member carries
 * the Java method name and JNI signature it maps to, plus a handler name that is looked up on
 * IGeocodeSearchInvoker in the MapBinding assembly. There are two request kinds: a RegeocodeQuery
 * yields one RegeocodeAddress, and a GeocodeQuery yields a java.util.List surfaced as
 * IList<GeocodeAddress>. Each kind has a blocking form that returns the result and an Asyn form
 * that returns void, and SetOnGeocodeSearchListener is the only member that accepts a callback
 * object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Amap.Api.Services.Geocoder;
using Com.Amap.Api.Services.Interfaces;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// The first Register argument is the Java interface name, and the third names the invoker type
    /// that wraps a Java object handed to managed code as this interface. Renaming
    /// IGeocodeSearchInvoker, any handler or the MapBinding assembly breaks these string lookups at
    /// run time, not at compile time. Because the interface extends IJavaObject and IJavaPeerable,
    /// a managed implementation is expected to be a Java peer, typically by deriving from
    /// Java.Lang.Object.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IGeocodeSearch", "", "Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker")]
    public interface IGeocodeSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        // from: IGeocodeSearch.getFromLocation(RegeocodeQuery p0)
        [Register("getFromLocation", "(Lcom/amap/api/services/geocoder/RegeocodeQuery;)Lcom/amap/api/services/geocoder/RegeocodeAddress;", "GetGetFromLocation_Lcom_amap_api_services_geocoder_RegeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Geocoder.RegeocodeAddress GetFromLocation(global::Com.Amap.Api.Services.Geocoder.RegeocodeQuery p0);

        // from: IGeocodeSearch.getFromLocationAsyn(RegeocodeQuery p0)
        [Register("getFromLocationAsyn", "(Lcom/amap/api/services/geocoder/RegeocodeQuery;)V", "GetGetFromLocationAsyn_Lcom_amap_api_services_geocoder_RegeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, MapBinding")]
        void GetFromLocationAsyn(global::Com.Amap.Api.Services.Geocoder.RegeocodeQuery p0);

        // from: IGeocodeSearch.getFromLocationName(GeocodeQuery p0)
        [Register("getFromLocationName", "(Lcom/amap/api/services/geocoder/GeocodeQuery;)Ljava/util/List;", "GetGetFromLocationName_Lcom_amap_api_services_geocoder_GeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, MapBinding")]
        global::System.Collections.Generic.IList<global::Com.Amap.Api.Services.Geocoder.GeocodeAddress> GetFromLocationName(global::Com.Amap.Api.Services.Geocoder.GeocodeQuery p0);

        // from: IGeocodeSearch.getFromLocationNameAsyn(GeocodeQuery p0)
        [Register("getFromLocationNameAsyn", "(Lcom/amap/api/services/geocoder/GeocodeQuery;)V", "GetGetFromLocationNameAsyn_Lcom_amap_api_services_geocoder_GeocodeQuery_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, MapBinding")]
        void GetFromLocationNameAsyn(global::Com.Amap.Api.Services.Geocoder.GeocodeQuery p0);

        // from: IGeocodeSearch.setOnGeocodeSearchListener(GeocodeSearch.OnGeocodeSearchListener p0)
        [Register("setOnGeocodeSearchListener", "(Lcom/amap/api/services/geocoder/GeocodeSearch$OnGeocodeSearchListener;)V", "GetSetOnGeocodeSearchListener_Lcom_amap_api_services_geocoder_GeocodeSearch_OnGeocodeSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IGeocodeSearchInvoker, MapBinding")]
        void SetOnGeocodeSearchListener(global::Com.Amap.Api.Services.Geocoder.GeocodeSearch.IOnGeocodeSearchListener p0);
    }
}
