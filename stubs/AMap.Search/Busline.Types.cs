// Stand-in for the AMap search SDK (com.amap.api.services.busline): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Busline
{
    [Register("com/amap/api/services/busline/BusLineQuery", DoNotGenerateAcw = true)]
    public partial class BusLineQuery : Java.Lang.Object
    {
        public BusLineQuery()
        {
        }

        protected BusLineQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/busline/BusLineResult", DoNotGenerateAcw = true)]
    public partial class BusLineResult : Java.Lang.Object
    {
        public BusLineResult()
        {
        }

        protected BusLineResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class BusLineSearch : Java.Lang.Object
    {
        public BusLineSearch()
        {
        }

        protected BusLineSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/busline/BusLineSearch$OnBusLineSearchListener", "", "")]
        public partial interface IOnBusLineSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/busline/BusStationQuery", DoNotGenerateAcw = true)]
    public partial class BusStationQuery : Java.Lang.Object
    {
        public BusStationQuery()
        {
        }

        protected BusStationQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/busline/BusStationResult", DoNotGenerateAcw = true)]
    public partial class BusStationResult : Java.Lang.Object
    {
        public BusStationResult()
        {
        }

        protected BusStationResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class BusStationSearch : Java.Lang.Object
    {
        public BusStationSearch()
        {
        }

        protected BusStationSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/busline/BusStationSearch$OnBusStationSearchListener", "", "")]
        public partial interface IOnBusStationSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }
}
