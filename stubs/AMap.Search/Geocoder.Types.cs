// Stand-in for the AMap search SDK (com.amap.api.services.geocoder): classes that the map binding (012) names; the
// reverse geocoding that the app does with them is in Geocoder.cs.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Geocoder
{
    [Register("com/amap/api/services/geocoder/GeocodeAddress", DoNotGenerateAcw = true)]
    public partial class GeocodeAddress : Java.Lang.Object
    {
        public GeocodeAddress()
        {
        }

        protected GeocodeAddress(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/geocoder/GeocodeQuery", DoNotGenerateAcw = true)]
    public partial class GeocodeQuery : Java.Lang.Object
    {
        public GeocodeQuery()
        {
        }

        protected GeocodeQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class GeocodeSearch : Java.Lang.Object
    {
        public GeocodeSearch()
        {
        }

        protected GeocodeSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/geocoder/GeocodeSearch$OnGeocodeSearchListener", "", "")]
        public partial interface IOnGeocodeSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/geocoder/RegeocodeQuery", DoNotGenerateAcw = true)]
    public partial class RegeocodeQuery : Java.Lang.Object
    {
        public RegeocodeQuery()
        {
        }

        protected RegeocodeQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
