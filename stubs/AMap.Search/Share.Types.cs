// Stand-in for the AMap search SDK (com.amap.api.services.share): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Share
{
    public partial class ShareSearch : Java.Lang.Object
    {
        public ShareSearch()
        {
        }

        protected ShareSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/share/ShareSearch$OnShareSearchListener", "", "")]
        public partial interface IOnShareSearchListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/share/ShareSearch$ShareBusRouteQuery", DoNotGenerateAcw = true)]
        public partial class ShareBusRouteQuery : Java.Lang.Object
        {
            public ShareBusRouteQuery()
            {
            }

            protected ShareBusRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery", DoNotGenerateAcw = true)]
        public partial class ShareDrivingRouteQuery : Java.Lang.Object
        {
            public ShareDrivingRouteQuery()
            {
            }

            protected ShareDrivingRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/share/ShareSearch$ShareNaviQuery", DoNotGenerateAcw = true)]
        public partial class ShareNaviQuery : Java.Lang.Object
        {
            public ShareNaviQuery()
            {
            }

            protected ShareNaviQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/amap/api/services/share/ShareSearch$ShareWalkRouteQuery", DoNotGenerateAcw = true)]
        public partial class ShareWalkRouteQuery : Java.Lang.Object
        {
            public ShareWalkRouteQuery()
            {
            }

            protected ShareWalkRouteQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
