// Stand-in for the AMap search SDK (com.amap.api.services.route): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Route
{
    [Register("com/amap/api/services/route/BusRouteResult", DoNotGenerateAcw = true)]
    public partial class BusRouteResult : Java.Lang.Object
    {
        public BusRouteResult()
        {
        }

        protected BusRouteResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/route/DistanceResult", DoNotGenerateAcw = true)]
    public partial class DistanceResult : Java.Lang.Object
    {
        public DistanceResult()
        {
        }

        protected DistanceResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class DistanceSearch : Java.Lang.Object
    {
        public DistanceSearch()
        {
        }

        protected DistanceSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/route/DistanceSearch$DistanceQuery", DoNotGenerateAcw = true)]
        public partial class DistanceQuery : Java.Lang.Object
        {
            public DistanceQuery()
            {
            }

            protected DistanceQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/DistanceSearch$OnDistanceSearchListener", "", "")]
        public partial interface IOnDistanceSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/route/DriveRoutePlanResult", DoNotGenerateAcw = true)]
    public partial class DriveRoutePlanResult : Java.Lang.Object
    {
        public DriveRoutePlanResult()
        {
        }

        protected DriveRoutePlanResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/route/DriveRouteResult", DoNotGenerateAcw = true)]
    public partial class DriveRouteResult : Java.Lang.Object
    {
        public DriveRouteResult()
        {
        }

        protected DriveRouteResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/route/DriveRouteResultV2", DoNotGenerateAcw = true)]
    public partial class DriveRouteResultV2 : Java.Lang.Object
    {
        public DriveRouteResultV2()
        {
        }

        protected DriveRouteResultV2(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/route/RideRouteResult", DoNotGenerateAcw = true)]
    public partial class RideRouteResult : Java.Lang.Object
    {
        public RideRouteResult()
        {
        }

        protected RideRouteResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class RouteSearch : Java.Lang.Object
    {
        public RouteSearch()
        {
        }

        protected RouteSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/route/RouteSearch$BusRouteQuery", DoNotGenerateAcw = true)]
        public partial class BusRouteQuery : Java.Lang.Object
        {
            public BusRouteQuery()
            {
            }

            protected BusRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearch$DrivePlanQuery", DoNotGenerateAcw = true)]
        public partial class DrivePlanQuery : Java.Lang.Object
        {
            public DrivePlanQuery()
            {
            }

            protected DrivePlanQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearch$DriveRouteQuery", DoNotGenerateAcw = true)]
        public partial class DriveRouteQuery : Java.Lang.Object
        {
            public DriveRouteQuery()
            {
            }

            protected DriveRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener", "", "")]
        public partial interface IOnRoutePlanSearchListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/route/RouteSearch$OnRouteSearchListener", "", "")]
        public partial interface IOnRouteSearchListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener", "", "")]
        public partial interface IOnTruckRouteSearchListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/route/RouteSearch$RideRouteQuery", DoNotGenerateAcw = true)]
        public partial class RideRouteQuery : Java.Lang.Object
        {
            public RideRouteQuery()
            {
            }

            protected RideRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearch$TruckRouteQuery", DoNotGenerateAcw = true)]
        public partial class TruckRouteQuery : Java.Lang.Object
        {
            public TruckRouteQuery()
            {
            }

            protected TruckRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearch$WalkRouteQuery", DoNotGenerateAcw = true)]
        public partial class WalkRouteQuery : Java.Lang.Object
        {
            public WalkRouteQuery()
            {
            }

            protected WalkRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }

    public partial class RouteSearchV2 : Java.Lang.Object
    {
        public RouteSearchV2()
        {
        }

        protected RouteSearchV2(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/route/RouteSearchV2$DriveRouteQuery", DoNotGenerateAcw = true)]
        public partial class DriveRouteQuery : Java.Lang.Object
        {
            public DriveRouteQuery()
            {
            }

            protected DriveRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/route/RouteSearchV2$OnRouteSearchListener", "", "")]
        public partial interface IOnRouteSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/route/TruckRouteRestult", DoNotGenerateAcw = true)]
    public partial class TruckRouteRestult : Java.Lang.Object
    {
        public TruckRouteRestult()
        {
        }

        protected TruckRouteRestult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/route/WalkRouteResult", DoNotGenerateAcw = true)]
    public partial class WalkRouteResult : Java.Lang.Object
    {
        public WalkRouteResult()
        {
        }

        protected WalkRouteResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
